/// <summary>
/// The game's settings that the server sends for every user (User.gs): the match types, store and
/// invitation texts, and the switches for options and logging.
/// </summary>
public class GlobalSettings {
	/// <summary>
	/// Each match type field holds one MatchType. Its value and meaning come entirely from the
	/// settings the server sends.
	/// </summary>
	public MatchType matchTypeBad;
	public MatchType matchTypeElimination;
	public MatchType matchTypeDuplicate;
	public MatchType matchTypePractice1;
	public MatchType matchTypePractice2;
	public MatchType matchTypePractice3;
	public MatchType matchTypePractice4;
	public MatchType matchTypePractice5;
	public MatchType matchTypePractice6;
	public MatchType matchTypePrivate1;
	public MatchType matchTypePrivate2;
	public MatchType matchTypePrivate3;
	public MatchType matchTypePrivate4;
	public MatchType matchTypePrivate5;
	public MatchType matchTypePrivate6;
	/// <summary>
	/// Starts as an empty array rather than null, so the field holds zero levels until the settings
	/// fill it.
	/// </summary>
	public AchLevel[] achLevelList = new AchLevel[0];

	public int freerollGold;
	public int casinoFee;
	public float casinoPct;

	public string storeTitle;
	public string priceTag100;
	public string priceTag1000;
	public string priceTag10000;

	public bool recruitEnabled;
	public string recruitTitle;
	public string recruitMsg;
	public string recruitMainMenuButton;
	public string recruitInfoButton;
	public string recruitDoButton;
	public string recruitFbTitle;
	public string recruitFbMsg;
	public string inviteButton;
	public string inviteMsg;
	public string inviteFbTitle;
	public string inviteFbMsg;
	public string shareContentDescription;
	public string sharePhotoUrl;

	public bool showSideOptions;
	public bool showHandGuesses;
	public bool showChatter;

	public bool logCurtainMsg;
	public bool logUnibillerProblems;

	/// <summary>
	/// Leaves every field at its default: match types and strings null, numbers zero, switches
	/// false, and achLevelList the empty array.
	/// </summary>
	public GlobalSettings() {
	}
}
