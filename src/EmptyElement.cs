/*
 * Creates a named, otherwise plain element from the emptyElement prefab under a parent; the row
 * builders here use it as a layout cell.
 */
using UnityEngine;

public class EmptyElement : Element {

	public static EmptyElement Make(string name, Element parent) {
		EmptyElement result = UIPrefabs.Make<EmptyElement>("emptyElement", parent.gameObject);
		result.gameObject.name = name;
		return result;
	}
}
