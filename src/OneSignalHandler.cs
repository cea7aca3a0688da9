/// <summary>
/// Receives the push ids from OneSignal and tells the server, so it can send this player pushes.
/// </summary>
public static class OneSignalHandler {
	public static void IdsAvailable(string playerID, string pushToken) {
		THS.i.StartCoroutine(Api.Attributes(Success.noAction, Failure.failSilently,
			new AttrPair("oneSignalPlayerId", playerID), new AttrPair("pushToken", pushToken)));
	}
}
