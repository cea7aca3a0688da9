/// <summary>
/// The user's place in one series (a match): its id is the playerId of the Api calls.
/// </summary>
public class SeriesPlayer {
	public string id;
	public int numCyclesCompleted;

	public SeriesPlayer() {
	}
}
