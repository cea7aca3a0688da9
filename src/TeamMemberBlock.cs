/*
 * Builds a team card inside a container. It holds an optional action button, then a vertical data
 * block made of a super-title panel, the team image and a panel for title and caption. Each text
 * is created only for a non-empty message, and the button only when an action is given, so the
 * matching properties stay null otherwise. A non-negative teamId loads the sprite named "small-"
 * plus the id; a negative id hides the image but keeps its slot in the layout.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TeamMemberBlock {
    public ButtonElement button { get; protected set; }
    public Element dataBlock { get; protected set; }
    public TextElement superTitle { get; protected set; }
    public TextElement title { get; protected set; }
    public TextElement caption { get; protected set; }
    public ImageElement image { get; protected set; }

    public TeamMemberBlock(Element container, string superTitleMsg, string titleMsg, int teamId, string captionMsg, string buttonText = "", UnityAction buttonAction = null) {
        // -- button
        if (buttonAction != null) {
            button = (ButtonElement)new HCButton("Team Member Button", container, buttonText, buttonAction).button.Configure(Configurations.photoBlockButtonSize).Configure("formItemButtonStyle");
            button.label.Configure("formItemButtonFont");
        }

        // -- dataBlock
        dataBlock = new HCPanel("Data Block", container).
            Vertical().
            Configure(Configurations.photoBlockDataBlockSize, Configurations.compactVerticalPaddingSpacing, Configurations.inflexibleWidth).
            Configure(Constants.photoBlockDataBlockImage);

        // -- super title
        Element superBlock = new HCPanel("Super Block", dataBlock).Vertical().Configure(Configurations.compactVerticalPadding).Configure(Constants.photoBlockTextBlockImage);
        if (superTitleMsg != string.Empty) {
            superTitle = (TextElement)new HCText("Super Title", superBlock, superTitleMsg, 300).text.Configure(Configurations.textAlignCenter);
        }

        // -- image
        image = (ImageElement)new HCImage("Team Image", dataBlock).image.Configure(Configurations.teamBlockImageSize);
        if (teamId >= 0) {
            image.SetSprite(UIPrefabs.Make("small-" + teamId) as Sprite);
        }
        else {
            image.image.enabled = false;
        }

        // -- text
        Element titleBlock = new HCPanel("Sub Block", dataBlock).Vertical().Configure(Configurations.compactVerticalPadding).Configure(Constants.photoBlockTextBlockImage);
        if (titleMsg != string.Empty) {
            title = (TextElement)new HCText("Title", titleBlock, titleMsg, 300).text.
                Configure(Configurations.textAlignCenter).
                Configure("photoTitleFont");
        }
        if (captionMsg != string.Empty) {
            caption = (TextElement)new HCText("Caption", titleBlock, captionMsg, 300).text.
                Configure(Configurations.textAlignCenter).
                Configure("photoCaptionFont");
        }
    }
}
