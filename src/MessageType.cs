/// <summary>
/// The ids of the message forms that MessageForm builds (MessageForm.GetBuilder); ShowMessageOfType,
/// AddMsg and ReplaceMsg take them as an int.
/// </summary>
public enum MessageType {
	basic = 1,                  // MsgBasic
	login = 2,                  // MsgLogin
	lobby = 3,                  // MsgLobby
	store = 4,                  // MsgStore
	matchSelector = 5,          // MsgMatchSelector
	newMatchSelectPrice = 6,    // MsgPrizeCalculator
	newAgentSelect = 7,         // MsgMatchConfirmation
	mainMenu = 8,               // MsgMenu
	settings = 9,               // MsgSettings
	account = 10,               // MsgAccount
	interstitial = 11,          // MsgInterstitial
	interstitialSeries = 12,    // MsgSeries
	eliminationHistory = 13,    // MsgEliminationHistory
	duplicateHistory = 14,      // MsgDuplicateHistory
	practiceMatchHistory = 15,  // MsgPracticeHistory
	privateMatchHistory = 16,   // MsgPrivateHistory
	fileEditor = 17,            // no builder among the files
	statuses = 28,              // MsgStatuses
}
