/// <summary>
/// The server's advice for the prize calculator: the bet it starts at and the label above it.
/// </summary>
public class PrizeCalculatorSetup {
	public int pcPreferredBet;
	public string pcRecommendedLabel;

	public PrizeCalculatorSetup() {
	}

	/// <summary>
	/// Used before the server has sent a setup.
	/// </summary>
	public static PrizeCalculatorSetup GetDefault() {
		PrizeCalculatorSetup res = new PrizeCalculatorSetup();
		res.pcPreferredBet = 100;
		res.pcRecommendedLabel = "Choose Your Bet";
		return res;
	}
}
