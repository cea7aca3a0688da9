/// <summary>
/// The tournament a news item is about; nothing of it is read yet.
/// </summary>
public class TourneyInNews {
	public TourneyInNews() {
	}
}
