/// <summary>
/// The championship a news item is about; nothing of it is read yet.
/// </summary>
public class ChampionshipInNews {
	public ChampionshipInNews() {
	}
}
