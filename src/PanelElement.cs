/*
 * Creates a named plain panel from its prefab; layout and image are left to the HCPanel presets.
 */
using UnityEngine;

public class PanelElement : Element {

	public static PanelElement Make(string name, Element parent) {
		PanelElement result = UIPrefabs.Make<PanelElement>("panelElement", parent.gameObject);
		result.gameObject.name = name;
 		return result;
	}
}
