/*
 * Creates a scroll view element sized by scrollViewSize and exposes its ScrollRect.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewElement : Element {

	public static ScrollViewElement Make(string name, Element parent) {
		ScrollViewElement result = (ScrollViewElement)UIPrefabs.Make<ScrollViewElement>("scrollViewElement", parent.gameObject)
			.Configure(new List<Configer>[] {
				Configurations.scrollViewSize,
			});
		// Setting the component's name renames its GameObject, as gameObject.name does in the
		// other factories.
		result.name = name;
		return result;
	}

	public ScrollRect GetScrollRect() {
		return gameObject.GetComponent<ScrollRect>();
	}
}
