/*
 * Builds a photo card inside a container: an optional button, then a vertical data block holding a
 * super panel, a photo and a sub panel with title and caption. An empty message skips its text
 * element and leaves the matching property null, while both panels are always made. A non-empty
 * fbId starts a photo request whose callback sets the sprite on the photo later.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhotoBlock {

	public ButtonElement button { get; protected set; }
	public Element dataBlock { get; protected set; }
	public TextElement superTitle { get; protected set; }
	public TextElement title { get; protected set; }
	public TextElement caption { get; protected set; }
	public PhotoElement photo { get; protected set; }

	public PhotoBlock(Element container, string superTitleMsg, string titleMsg, string fbId = "", string captionMsg = "", string buttonText = "", UnityEngine.Events.UnityAction buttonAction = null) {
		// The button exists only when an action is given; buttonText alone makes nothing. It goes
		// in the container rather than the data block, so it sits beside the block.
		if (buttonAction != null) {
			button = (ButtonElement)new HCButton("Photo Button", container, buttonText, buttonAction).button.
				Configure(new List<Configer>[] {
					Configurations.photoBlockButtonSize
				}).
				Configure(new string[] {
					"formItemButtonStyle"
				});
			button.label.Configure(new string[] {"formItemButtonFont"});
		}
		dataBlock = new HCPanel("Data Block", container).Vertical().
			Configure(new List<Configer>[] {
				Configurations.photoBlockDataBlockSize,
				Configurations.compactVerticalPaddingSpacing,
				Configurations.inflexibleWidth,
			}).
			Configure(new string[] {
				Constants.photoBlockDataBlockImage,
			});
		Element superBlock = new HCPanel("Super Block", dataBlock).Vertical().
			Configure(new List<Configer>[] {
				Configurations.compactVerticalPadding,
			}).
			Configure(new string[] {
				Constants.photoBlockTextBlockImage,
			});
		if (superTitleMsg != string.Empty) {
			superTitle = (TextElement)new HCText("Super Title", superBlock, superTitleMsg).text.
				Configure(new List<Configer>[] {
					Configurations.textAlignCenter,
				});
		}

		// The photo is made before the request so that the callback has an element to set.
		photo = new HCPhoto("Photo", dataBlock).photo;
		if (fbId != string.Empty) {
			// The callback captures the photo property and sets the received sprite whenever
			// PhotoSet delivers it.
			PhotoSet.RequestPhoto(fbId, (forFbId, photoReceived) => { photo.SetSprite(photoReceived); });
		}

		Element subBlock = new HCPanel("Sub Block", dataBlock).Vertical().
			Configure(new List<Configer>[] {
				Configurations.compactVerticalPadding,
			}).
			Configure(new string[] {
				Constants.photoBlockTextBlockImage,
			});
		if (titleMsg != string.Empty) {
			title = (TextElement)new HCText("Title", subBlock, titleMsg).text.
				Configure(new List<Configer>[] {
					Configurations.textAlignCenter,
				}).
				Configure(new string[] {
					"photoTitleFont",
				});
		}
		if (captionMsg != string.Empty) {
			caption = (TextElement)new HCText("Caption", subBlock, captionMsg).text.
				Configure(new List<Configer>[] {
					Configurations.textAlignCenter,
				}).
				Configure(new string[] {
					"photoCaptionFont",
				});
		}
	}
}
