/// <summary>
/// The user's table settings, as the server keeps them (Api.ApplySettings changes them).
/// </summary>
public class UserSettings {
	public bool showSpeech = true;
	public bool showPeeks = true;
	public bool showGuesses = true;
	public bool showPotSplits = true;
	public bool showSideBets = true;
	public bool showEmotions = true;
	public bool showBettingEffects = true;
	public bool showChatter = true;
	public bool playSoundEffects = true;
	public bool playCrowdSounds = true;

	public UserSettings() {
	}
}
