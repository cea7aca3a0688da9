/*
 * Creates a named list element from its prefab under a parent, with vertical padding and spacing,
 * top-left placement, preferred-size fit and the scroll view list image.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListElement : Element {

	public static ListElement Make(string name, Element parent) {
		ListElement result = (ListElement)UIPrefabs.Make<ListElement>("listElement", parent.gameObject)
			.Configure(new List<Configer>[] {
				Configurations.normalVerticalPaddingSpacing,
				Configurations.topLeft,
				Configurations.preferredFit,
			})
			.Configure(new string[] {
				Constants.scrollViewListImage,
			});
		result.gameObject.name = name;
		return result;
	}
}
