/// <summary>
/// The reply to a sign-in (Success.loginToResumeOrLobby).
/// </summary>
public class LoginResult {
	public int resultCode;
	public LoginBody resultBody;

	public LoginResult() {
	}
}
