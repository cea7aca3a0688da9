/// <summary>
/// Text shown as crowd chatter, or as a side action summary when that flag is set.
/// </summary>
public class CrowdChatter {

	public bool isSideActionSummary;
	public string title;
	public string msg;
	public string signature;

	public CrowdChatter () {
	}
}
