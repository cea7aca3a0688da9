/*
 * Creates a horizontal scrollbar element from its prefab under a parent, keeping the prefab's
 * object name, and exposes its Scrollbar component.
 */
using UnityEngine.UI;
using UnityEngine;

public class HorizontalScrollbarElement : Element {

	public static HorizontalScrollbarElement Make(Element parent) {
		HorizontalScrollbarElement result = UIPrefabs.Make<HorizontalScrollbarElement>("horizontalScrollbarElement", parent.gameObject);
		return result;
	}

	public Scrollbar GetScrollbar() {
		return gameObject.GetComponent<Scrollbar>();
	}
}
