/*
 * Creates a photo element from a framed or frameless prefab and sets the shown sprite on its child
 * named Photo.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotoElement : Element {

	public static PhotoElement Make(string name, Element parent, bool withFrame = true) {
		string photoElementName = withFrame ? "photoElement" : "photoElementNoFrame";
		PhotoElement result = UIPrefabs.Make<PhotoElement>(photoElementName, parent.gameObject);
		result.gameObject.name = name;
		return result;
	}

	public Image GetImage() {
		return transform.FindChild("Photo").GetComponent<Image>();
	}

	public void SetSprite(Sprite sprite) {
		Image image = GetImage();
		if (image != null) {
			// overrideSprite shows the new sprite while leaving the Image's own sprite in place.
			image.overrideSprite = sprite;
		}
	}
}
