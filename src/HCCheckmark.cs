/// <summary>
/// Holds a CheckmarkElement made under the given parent with the given name.
/// </summary>
public class HCCheckmark {

	public CheckmarkElement checkmark { get; protected set; }

	public HCCheckmark(string name, Element parent) {
		checkmark = CheckmarkElement.Make(name, parent);
	}
}
