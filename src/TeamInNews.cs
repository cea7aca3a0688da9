/// <summary>
/// The team a news item is about; nothing of it is read yet.
/// </summary>
public class TeamInNews {
	public TeamInNews() {
	}
}
