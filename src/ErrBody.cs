/// <summary>
/// One error of an ErrResult: a code (0 for the client's own network error) and the message shown.
/// </summary>
public class ErrBody {
	public int errCode;
	public string errMsg;

	public ErrBody() {
	}

	public ErrBody(int errCode, string errMsg) {
		this.errCode = errCode;
		this.errMsg = errMsg;
	}
}
