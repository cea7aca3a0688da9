using UnityEngine;

/// <summary>
/// The signed-in user: who they are, their settings, the game's settings and texts the server sent,
/// and the last real hand they played. Filled from the server's replies.
/// </summary>
public static class User {
	public static UserData data = new UserData();
	public static UserSettings userSettings = new UserSettings();
	/// <summary>
	/// Null until the server has sent the game's settings.
	/// </summary>
	public static GlobalSettings gs = null;
	public static UserStrings userStrings = new UserStrings();
	/// <summary>
	/// The latest live hand (never a replay); its playerId names the match that is resumed.
	/// </summary>
	public static HandIdentifier lastRealHandId = new HandIdentifier(false);

	public static string fullName { get { return (data.firstName + " " + data.lastName).Trim(); }}

	/// <summary>
	/// The query part that names the user on every call, from the id and token kept on the device.
	/// </summary>
	public static string GetTokenUrl() {
		return "userId=" + WWW.EscapeURL(Prefs.userId) + "&token=" + WWW.EscapeURL(Prefs.token);
	}

	/// <summary>
	/// True once the user has a match (a player id) to go back to.
	/// </summary>
	public static bool HasPlayerId() {
		return lastRealHandId != null && !string.IsNullOrEmpty(lastRealHandId.playerId);
	}

	/// <summary>
	/// Keeps the user's id and token on the device. With resume, the user's latest match becomes the
	/// one the launcher resumes; otherwise the table's own latest hand stays.
	/// </summary>
	public static void Update(UserData userData, UserSettings settings, bool resume) {
		data = userData;
		if (settings != null) userSettings = settings;
		if (!string.IsNullOrEmpty(userData.userId)) Prefs.userId = userData.userId;
		if (!string.IsNullOrEmpty(userData.token)) Prefs.token = userData.token;
		if (resume && !string.IsNullOrEmpty(userData.lastPlayerId)) lastRealHandId.playerId = userData.lastPlayerId;
	}

	public static void UpdateSettings(UserSettings settings) {
		userSettings = settings;
	}

	/// <summary>
	/// Called by the table for each live hand it shows.
	/// </summary>
	public static void SetLatestCycleData(HoldemCycle cycle) {
		lastRealHandId = new HandIdentifier(cycle);
	}
}
