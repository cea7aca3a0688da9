/// <summary>
/// Holds the request string and recipient list returned for an app request.
/// </summary>
public class FbAppRequestResponse {
	public string request;
	public string[] to;

}
