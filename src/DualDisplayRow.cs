/*
 * Builds a horizontal display row that pairs a label text in a left cell with a value text in a
 * right cell. It follows the same row, cell, child order as the button row, but uses the plain row
 * height and the displayLeftSize and displayRightSize cells.
 */
using System.Collections.Generic;

public class DualDisplayRow {

	public RowElement row { get; protected set; }
	public EmptyElement left { get; protected set; }
	public TextElement leftLabel { get; protected set; }
	public EmptyElement right { get; protected set; }
	public TextElement rightValue { get; protected set; }

	public DualDisplayRow(string name, Element parent, string leftMsg, string rightMsg) {
		row = (RowElement)new HCRow(name, parent, true).row.
			Configure(new List<Configer>[] {
				Configurations.dualDisplayRowSpacing,
				Configurations.dualDisplayRowHeight,
				Configurations.embeddedRowWidth
			});
		
		left = (EmptyElement)new HCEmpty(name + " Left", row).empty.
			Configure(new List<Configer>[] {
				Configurations.displayLeftSize,
			});
		
		// The cell's size configer also runs on the text, after preferredFit, so the text and its
		// cell share one size setting.
		leftLabel = (TextElement)new HCText(name + " Left Label", left, leftMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFit,
				Configurations.middleRight,
				Configurations.textAlignMiddleRight,
				Configurations.displayLeftSize,
			}).
			Configure(new string[] {
				"displayLabelFont",
			});
		
		right = (EmptyElement)new HCEmpty(name + " Right", row).empty.
			Configure(new List<Configer>[] {
				Configurations.displayRightSize,
			});
		
		// The label takes the middle-right anchor and alignment configers, and the value takes the
		// middle-left ones.
		rightValue = (TextElement)new HCText(name + " Right Value", right, rightMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFit,
				Configurations.middleLeft,
				Configurations.textAlignMiddleLeft,
				Configurations.displayRightSize,
			}).
			Configure(new string[] {
				"displayValueFont",
			});
	}
}
