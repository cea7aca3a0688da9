/// <summary>
/// Holds a new top-level FormElement with the given name; no parent is taken.
/// </summary>
public class HCForm {

	public FormElement form { get; protected set; }

	public HCForm(string name) {
		form = FormElement.Make(name);
	}
}
