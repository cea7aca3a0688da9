/// <summary>
/// Where the launcher is in starting the game. The Facebook flows wait for Ready.
/// </summary>
public enum LaunchStates {
	Starting,
	Initializing,
	SigningIn,
	FbLoggingIn,
	Ready
}
