using System.Collections;
using UnityEngine;

/// <summary>
/// The game's log. Debug writes to the console only; the *Server variants also send the line to the
/// server's log (Api.LogMsg) once the root view is up to run the call.
/// </summary>
public static class Log {
	public const int debugSeverity = 0;
	public const int infoSeverity = 1;
	public const int errorSeverity = 3;

	public static void Debug(string msg, bool toServer = false) {
		UnityEngine.Debug.Log(msg);
		if (toServer) Send(debugSeverity, msg);
	}

	public static void DebugServer(string msg) {
		Debug(msg, true);
	}

	public static void InfoServer(string msg) {
		UnityEngine.Debug.Log("INFO: " + msg);
		Send(infoSeverity, msg);
	}

	public static void ErrorServer(string msg) {
		UnityEngine.Debug.Log("ERROR: " + msg);
		Send(errorSeverity, msg);
	}

	/// <summary>
	/// The reply is not wanted, and a line logged while the log call itself is handled (its failure)
	/// stays on the console, so a server that can't be reached does not start a loop of log calls.
	/// </summary>
	private static void Send(int severity, string msg) {
		THS ths = SingletonViewBase<THS>.i;
		if (inLogCall || ths == null || !ths.gameObject.activeInHierarchy) return;
		ths.StartCoroutine(SendNow(severity, msg));
	}

	private static bool inLogCall = false;

	private static IEnumerator SendNow(int severity, string msg) {
		IEnumerator call = Api.LogMsg(severity, msg, Api.nullSuccess, Api.nullFailure);
		while (true) {
			bool more;
			inLogCall = true;
			try { more = call.MoveNext(); }
			finally { inLogCall = false; }
			if (!more) yield break;
			yield return call.Current;
		}
	}
}
