/*
 * Creates a named selector from its prefab and puts its toggle into the given group.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectorElement : Element {

	/// <summary>
	/// toggle must be assigned on the selectorElement prefab, since Make uses it straight away.
	/// </summary>
	public Toggle toggle;
	public Image checkmark;

	public static SelectorElement Make(string name, Element parent, ToggleGroup group) {
		SelectorElement result = UIPrefabs.Make<SelectorElement>("selectorElement", parent.gameObject);
		result.gameObject.name = name;
		result.Initialize(group);
		return result;
	}

	protected void Initialize(ToggleGroup group) {
		toggle.group = group;
	}
}
