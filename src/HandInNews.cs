/// <summary>
/// The hand a news item is about, enough to replay it.
/// </summary>
public class HandInNews {
	public string seriesId;
	public string playerId;
	public int cycleNum;

	public HandInNews() {
	}
}
