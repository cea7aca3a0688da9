/*
 * Builds a team card inside a container: an outlined outer panel, then a data panel with an
 * optional team image and a text panel holding title and caption, followed by an optional button.
 * The image depends on teamId and the button on buttonAction, while title and caption are always
 * made.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TeamBlock {

	public ImageElement image { get; protected set; }
	public ButtonElement button { get; protected set; }
	public TextElement title { get; protected set; }
	public TextElement caption { get; protected set; }

	public TeamBlock(Element container, string titleMsg, int teamId, string captionMsg, string buttonText = "", UnityEngine.Events.UnityAction buttonAction = null) {
		Element outer = new HCPanel("Team Block", container).Vertical().
			Configure(new List<Configer>[] {
				Configurations.teamBlockSize,
				Configurations.compactVerticalPaddingSpacing,
				Configurations.inflexibleWidth,
			}).
			Configure(new string[] {
				"goldOutlineImage",
			});
		Element data = new HCPanel("Data Block", outer).Vertical().
			Configure(new List<Configer>[] {
				Configurations.teamBlockDataBlockSize,
				Configurations.compactVerticalPaddingSpacing,
			}).
			Configure(new string[] {
				Constants.teamBlockDataBlockImage,
			});

		// A negative teamId skips the image and leaves the property null; otherwise the sprite is
		// loaded by name, so teamId 3 loads small-3.
		if (teamId >= 0) {
			image = (ImageElement)new HCImage("Team Image", data).
				image.Configure(new List<Configer>[] {
					Configurations.teamBlockImageSize,
				});
			// If the loaded object is not a Sprite, as yields null.
			image.SetSprite(UIPrefabs.Make("small-" + teamId) as Sprite);
		}

		Element inner = new HCPanel("Text Block", data).panel.
			Configure(new List<Configer>[] {
				Configurations.compactVerticalPaddingSpacing,
			}).
			Configure(new string[] {
				Constants.teamBlockTextBlockImage,
			});

		title = (TextElement)new HCText("Title", inner, titleMsg).text.
			Configure(new string[] {
				"teamTitleFont",
			});
		caption = (TextElement)new HCText("Caption", inner, captionMsg).text.
			Configure(new string[] {
				"teamCaptionFont",
			});

		if (buttonAction != null) {
			// The button goes into the container rather than the outer panel, so it sits beside
			// the card.
			button = (ButtonElement)new HCButton("Team Button", container, buttonText, buttonAction).button.
				Configure(new List<Configer>[] {
					Configurations.teamBlockButtonSize
				}).
				Configure(new string[] {
					"formItemButtonStyle"
				});
			button.label.Configure(new string[] { "formItemButtonFont" });
		}
	}
}
