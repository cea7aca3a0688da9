/*
 * Creates a top-level form element with no parent, applying vertical padding, upper-left child
 * alignment, full row width and the goldOutlineImage default before naming it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormElement : Element {
	
	public static FormElement Make(string name) {
		FormElement result = (FormElement)UIPrefabs.Make<FormElement>("formElement")
			.Configure(new List<Configer>[] {
				Configurations.normalVerticalPaddingSpacing,
				Configurations.verticalChildAlignUpperLeft,
				Configurations.fullRowWidth,
			})
			.Configure(new string[] {
				"goldOutlineImage",
			});
		result.gameObject.name = name;
		return result;
	}
}
