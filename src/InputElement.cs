/*
 * Creates an input element from its prefab and sets its starting text.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputElement : Element {

	public InputField inputField { get; protected set; }

	public static InputElement Make(string name, Element parent, string valueMsg) {
		InputElement result = UIPrefabs.Make<InputElement>("inputElement", parent.gameObject);
		result.inputField = result.gameObject.GetComponent<InputField>();
		result.gameObject.name = name;
		// inputField must be fetched first because SetValue writes through it; with the order
		// swapped, the field would still be null.
		result.SetValue(valueMsg);
		return result;
	}

	public InputElement SetValue(string text) {
		inputField.text = text;
		return this;
	}
}
