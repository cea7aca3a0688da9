/// <summary>
/// The reply that carries a hand to play at the table.
/// </summary>
public class TimelineResultWrapper {
	public int resultCode;
	public TimelineNewsBundle resultBody;

	public TimelineResultWrapper() {
	}
}
