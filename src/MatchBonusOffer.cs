/// <summary>
/// A bonus offered for the user's next match (InterBonusOffer).
/// </summary>
public class MatchBonusOffer {
	public string title;
	public string subtitle;
	public string text;
	public string pricesString;
	public string startByString;
	public BonusRecap recap;

	public MatchBonusOffer() {
	}
}
