/*
 * Holds an ImageElement made from a sprite name, from a Sprite, or with no sprite.
 */
using UnityEngine;

public class HCImage {

	public ImageElement image { get; protected set; }

	public HCImage(string name, Element parent, string spriteName) {
		// If UIPrefabs.Make returns something other than a Sprite, as yields null and no sprite is
		// set.
		image = ImageElement.Make(name, parent, UIPrefabs.Make(spriteName) as Sprite);
	}

	public HCImage(string name, Element parent, Sprite sprite) {
		image = ImageElement.Make(name, parent, sprite);
	}

	public HCImage(string name, Element parent) {
		image = ImageElement.Make(name, parent);
	}
}
