/// <summary>
/// Holds a ScrollableBodyElement made under the given parent with the given name.
/// </summary>
public class HCScrollableBody {

	public ScrollableBodyElement body { get; protected set; }

	public HCScrollableBody(string name, Element parent) {
		body = ScrollableBodyElement.Make(name, parent);
	}
}
