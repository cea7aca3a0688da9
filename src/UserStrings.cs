/// <summary>
/// Texts for the user that the server sends, so they can change without a new client.
/// </summary>
public class UserStrings {
	public string fbConnectString = "Connect With Facebook";
	public string fbFirstConnectGiveUpMsgString = "We couldn't connect to Facebook. You can connect later from the Main Menu.";
	public string fbTroubleGiveUpMsgString = "We're having trouble reaching Facebook. Please try again later.";
	public string fbTroubleTryFromLobby = "We're having trouble reaching Facebook. Please try again from the Lobby.";
	public string noPaymentsTryAgainMsgString = "The store isn't available right now. Please try again later.";
	public string specialEventsString = "Special Events";
	public string greatRateMsg = "Thanks! We're glad you're enjoying the game.";
	public string sorryFeedbackMsg = "Sorry to hear that. Please tell us how we can do better.";

	public UserStrings() {
	}
}
