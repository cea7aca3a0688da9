/// <summary>
/// Holds a HorizontalScrollbarElement made under the parent; no name is passed, so it keeps the
/// prefab's object name.
/// </summary>
public class HCHorizontalScrollbar {

	public HorizontalScrollbarElement scrollbar { get; protected set; }

	public HCHorizontalScrollbar(Element parent) {
		scrollbar = HorizontalScrollbarElement.Make(parent);
	}
}
