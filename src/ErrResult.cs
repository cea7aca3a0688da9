/// <summary>
/// A failed reply (resultCode -1); resultBody[0] holds the message for the user.
/// </summary>
public class ErrResult {
	public int resultCode;
	public ErrBody[] resultBody;

	public ErrResult() {
	}

	public ErrResult(int resultCode, ErrBody[] resultBody) {
		this.resultCode = resultCode;
		this.resultBody = resultBody;
	}
}
