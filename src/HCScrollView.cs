/// <summary>
/// Holds a ScrollViewElement made under the given parent with the given name.
/// </summary>
public class HCScrollView {

	public ScrollViewElement view { get; protected set; }

	public HCScrollView(string name, Element parent) {
		view = ScrollViewElement.Make(name, parent);
	}
}
