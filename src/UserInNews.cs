/// <summary>
/// The user a news item is about.
/// </summary>
public class UserInNews {
	public string userId;
	public string fbId;
	public Team team;

	public UserInNews() {
	}
}
