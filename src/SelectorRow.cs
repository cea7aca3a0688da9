/*
 * Builds a selectable row: a selector whose toggle joins the shared group and holds a description
 * panel, with title, body text and footnote stacked in creation order. Rows given the same
 * ToggleGroup form one choice set, because Unity's ToggleGroup keeps at most one toggle on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SelectorRow {

	public SelectorElement selector { get; protected set; }
	public PanelElement description { get; protected set; }
	public TextElement title { get; protected set; }
	public TextElement text { get; protected set; }
	public TextElement footnote { get; protected set; }

	public SelectorRow(string name, Element parent, ToggleGroup group, string titleMsg, string textMsg, string footnoteMsg) {
		selector = (SelectorElement)new HCSelector(name, parent, group).selector.
			Configure(new List<Configer>[] {
				Configurations.normalHorizontalPaddingSpacing,
				Configurations.horizontalNoForceHeight,
				Configurations.toggleRowWidth,
			});
		description = (PanelElement)new HCPanel(name + " Description", selector).panel.
			Configure(new List<Configer>[] {
				Configurations.compactVerticalPaddingSpacing,
				Configurations.toggleTextRowWidth,
			}).
			Configure(new string[] {
				"noImage",
			});
		// Each text fits only its preferred height and takes its own font default: moderate,
		// normal and footnote.
		title = (TextElement)new HCText(name + " Title", description, titleMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFitVertical,
			}).
			Configure(new string[] {
				"formTextModerateFont",
			});
		text = (TextElement)new HCText(name + " Text", description, textMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFitVertical,
			}).
			Configure(new string[] {
				"formTextNormalFont",
			});
		// All three texts are made even when a message is empty.
		footnote = (TextElement)new HCText(name + " Footnote", description, footnoteMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFitVertical,
			}).
			Configure(new string[] {
				"formTextFootnoteFont",
			});
	}
}
