using UnityEngine;

/// <summary>
/// What the game keeps on the device across runs (PlayerPrefs): the user's id and the token that
/// goes with it on every server call. Empty until the server has given them.
/// </summary>
public static class Prefs {
	public static string userId {
		get { return PlayerPrefs.GetString("userId", string.Empty); }
		set { PlayerPrefs.SetString("userId", value ?? string.Empty); PlayerPrefs.Save(); }
	}

	public static string token {
		get { return PlayerPrefs.GetString("token", string.Empty); }
		set { PlayerPrefs.SetString("token", value ?? string.Empty); PlayerPrefs.Save(); }
	}
}
