/*
 * Creates rows from the shared rowElement prefab in two layouts: Make gives vertical padding with
 * middle-centred vertical children, and MakeHorizontal gives horizontal padding with
 * middle-centred horizontal children. Both stretch to full row width and load the form row image
 * default before naming the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RowElement : Element {

	public static RowElement Make(string name, Element parent) {
		RowElement result = UIPrefabs.Make<RowElement>("rowElement", parent.gameObject);
		result.Configure(new List<Configer>[] {
				Configurations.normalVerticalPaddingSpacing,
				Configurations.verticalNoForceWidth,
				Configurations.middleStretch,
				Configurations.fullRowWidth,
				Configurations.verticalChildAlignMiddleCenter,
			});
		result.Configure(new string[] {
			Constants.formRowImage,
		});
		result.gameObject.name = name;
		return result;
	}

	public static RowElement MakeHorizontal(string name, Element parent) {
		RowElement result = UIPrefabs.Make<RowElement>("rowElement", parent.gameObject);
		result.Configure(new List<Configer>[] {
				Configurations.normalHorizontalPaddingSpacing,
				Configurations.horizontalNoForceHeight,
				Configurations.middleStretch,
				Configurations.fullRowWidth,
				Configurations.horizontalChildAlignMiddleCenter,
			});
		result.Configure(new string[] {
			Constants.formRowImage,
		});
		result.gameObject.name = name;
		return result;
	}
}
