/// <summary>
/// The user's state before a new match or the store: the user, settings, prize calculator advice,
/// how many invitations wait in the lobby, and interstitials to show first.
/// </summary>
public class UserStateBody {
	public UserData userData;
	public UserSettings userSettings;
	public PrizeCalculatorSetup prizeCalculatorSetup;
	public int openInviteCount;
	public InterstitialSet[] interSets;

	public UserStateBody() {
	}
}
