/*
 * Creates a named scrollable body element under a parent, with horizontal padding and spacing, no
 * forced width, the body panel size and the scrollable body image.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class ScrollableBodyElement : Element {

	public static ScrollableBodyElement Make(string name, Element parent) {
		ScrollableBodyElement result = (ScrollableBodyElement)UIPrefabs.Make<ScrollableBodyElement>("scrollableBodyElement", parent.gameObject)
			.Configure(new List<Configer>[] {
				Configurations.normalHorizontalPaddingSpacing,
				Configurations.horizontalNoForceWidth,
				Configurations.bodyPanelSize,
			})
			.Configure(new string[] {
				Constants.scrollableBodyImage,
			});
		result.gameObject.name = name;
		return result;
	}
}
