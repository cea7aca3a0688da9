/// <summary>
/// One user attribute sent to the server by Api.Attributes.
/// </summary>
public class AttrPair {
	public string key;
	public string value;

	public AttrPair() {
	}

	public AttrPair(string key, string value) {
		this.key = key;
		this.value = value;
	}
}
