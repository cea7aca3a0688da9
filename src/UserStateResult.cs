/// <summary>
/// The reply to Api.UserState.
/// </summary>
public class UserStateResult {
	public int resultCode;
	public UserStateBody resultBody;

	public UserStateResult() {
	}
}
