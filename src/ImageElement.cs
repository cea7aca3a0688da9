/*
 * Creates an image element sized with statusIconSize and optionally sets its sprite. It also
 * offers sprite and animation trigger setters that go through DataBinder binders on the
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageElement : Element {

	public Image image;

	public static ImageElement Make(string name, Element parent, Sprite sprite = null) {
		ImageElement result = UIPrefabs.Make<ImageElement>("imageElement", parent.gameObject);
		result.Configure(new List<Configer>[] {
			Configurations.statusIconSize,
		});
		result.gameObject.name = name;
		if (sprite != null) {
			result.SetSprite(sprite);
		}
		// SetSprite works through the binder rather than this field, so assigning image after it
		// is fine.
		result.image = result.GetComponent<Image>();
		return result;
	}

	public ImageElement SetSprite(Sprite sprite) {
		Configure(new DataBinder.ImageSprite(), sprite);
		return this;
	}
	
	public ImageElement TriggerAnimation(string trigger) {
		Configure(new DataBinder.AnimatorTrigger(), trigger);
		return this;
	}
}
