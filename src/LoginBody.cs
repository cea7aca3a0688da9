/// <summary>
/// The signed-in user and their settings (LoginResult.resultBody).
/// </summary>
public class LoginBody {
	public UserData userData;
	public UserSettings userSettings;

	public LoginBody() {
	}
}
