using System;

/// <summary>
/// Catches what nothing else caught: the error goes to the server's log, and the user is taken back
/// to the lobby. A lobby that keeps failing is not asked for again until one has been built
/// (LobbySucceeded), so a broken lobby can't start a loop.
/// </summary>
public static class ExceptionHandler {
	private static bool setUp = false;
	private static int failuresSinceLobby = 0;
	private const int maxLobbyRetries = 2;

	public static void SetupExceptionHandling() {
		if (setUp) return;
		setUp = true;
		AppDomain.CurrentDomain.UnhandledException += (sender, e) => {
			Exception ex = e.ExceptionObject as Exception;
			HandleException(ex != null ? Utils.FlattenException(ex) : "" + e.ExceptionObject);
		};
	}

	public static void LobbySucceeded() {
		failuresSinceLobby = 0;
	}

	private static void HandleException(string what) {
		Log.ErrorServer("Unhandled exception: " + what);
		failuresSinceLobby++;
		if (failuresSinceLobby > maxLobbyRetries || SingletonViewBase<THS>.i == null) return;
		SceneMgr.HideCurtain();
		MessageForm.ShowSystemMessage("Sorry, but we've encountered an unexpected problem. We'll take you back to the Lobby.",
			() => { Singleton<Dispatcher>.i.Lobby(true); });
	}
}
