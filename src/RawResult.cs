/// <summary>
/// The part of every server reply that Api reads first: 0 success, -1 an ErrResult, -2 untyped.
/// </summary>
public class RawResult {
	public int resultCode;

	public RawResult() {
	}
}
