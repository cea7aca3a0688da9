/// <summary>
/// Holds an EmptyElement made under the given parent; the row builders use its empty property as a
/// cell.
/// </summary>
public class HCEmpty {

	public EmptyElement empty { get; protected set; }

	public HCEmpty(string name, Element parent) {
		empty = EmptyElement.Make(name, parent);
	}
}
