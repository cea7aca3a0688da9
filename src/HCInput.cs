/// <summary>
/// Holds an InputElement made under the parent, with valueMsg as its starting text.
/// </summary>
public class HCInput {

	public InputElement input { get; protected set; }

	public HCInput(string name, Element parent, string valueMsg) {
		input = InputElement.Make(name, parent, valueMsg);
	}
}
