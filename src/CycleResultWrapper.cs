/// <summary>
/// The reply to a side action: the hand's state after it.
/// </summary>
public class CycleResultWrapper {
	public int resultCode;
	public CycleResultBody resultBody;

	public CycleResultWrapper() {
	}
}
