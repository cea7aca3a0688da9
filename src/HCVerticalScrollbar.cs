/// <summary>
/// Holds a VerticalScrollbarElement made under the parent; no name is passed.
/// </summary>
public class HCVerticalScrollbar {

	public VerticalScrollbarElement scrollbar { get; protected set; }

	public HCVerticalScrollbar(Element parent) {
		scrollbar = VerticalScrollbarElement.Make(parent);
	}
}
