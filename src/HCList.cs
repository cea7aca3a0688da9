/// <summary>
/// Holds a ListElement made under the given parent with the given name.
/// </summary>
public class HCList {

	public ListElement list { get; protected set; }

	public HCList(string name, Element parent) {
		list = ListElement.Make(name, parent);
	}
}
