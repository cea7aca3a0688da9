/*
 * Holds a SelectorElement made under the parent, whose toggle joins the given ToggleGroup.
 */
using UnityEngine.UI;
using UnityEngine.Events;

public class HCSelector {
	
	public SelectorElement selector { get; protected set; }

	public HCSelector(string name, Element parent, ToggleGroup group) {
		selector = SelectorElement.Make(name, parent, group);
	}
}
