/*
 * Creates a text element after running the message through Utils.InsertSprites, and adds an inline
 * graphic manager only when that call changed the string.
 */
using TMPro;
using UnityEngine;

public class HCText {

	public TextElement text { get; protected set; }

	public HCText(string name, Element parent, string msg, int spriteSize = 300) {
		text = TextElement.Make(name, parent, Utils.InsertSprites(msg, spriteSize));
		bool mgrNeeded = msg != text.text.text;
		if (mgrNeeded) {
			InlineGraphicManager mgr = text.gameObject.AddComponent<InlineGraphicManager>();
			mgr.spriteAsset = SingletonSerialize<TextSpriteMgr>.i.spriteSheet;
			// Expects a child named Inline Graphic under the text object once the manager has been
			// added.
			var graphic = text.transform.FindChild("Inline Graphic");
			graphic.transform.localScale = UnityEngine.Vector3.one;
		}
	}
}
