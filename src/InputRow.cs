/*
 * Builds a horizontal form row with a text label in a left cell and an editable input in a right
 * cell. It uses the same row height and cell sizes as the plain display row, and rightValue
 * becomes the input's starting text rather than a label.
 */
using System.Collections.Generic;

public class InputRow {

	public RowElement row { get; protected set; }
	public EmptyElement left { get; protected set; }
	public TextElement leftLabel { get; protected set; }
	public EmptyElement right { get; protected set; }
	public InputElement rightInput { get; protected set; }

	public InputRow(string name, Element parent, string leftMsg, string rightValue) {
		row = (RowElement)new HCRow(name, parent, true).row.
			Configure(new List<Configer>[] {
				Configurations.dualDisplayRowSpacing,
				Configurations.dualDisplayRowHeight,
				Configurations.embeddedRowWidth,
			});
		
		left = (EmptyElement)new HCEmpty(name + " Left", row).empty.
			Configure(new List<Configer>[] {
				Configurations.displayLeftSize,
			});
		
		leftLabel = (TextElement)new HCText(name + " Left Label", left, leftMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFit,
				Configurations.middleRight,
				Configurations.textAlignMiddleRight,
				Configurations.displayLeftSize,
			}).
			Configure(new string[] {
				"displayLabelFont"
			});
		
		right = (EmptyElement)new HCEmpty(name + " Right", row).empty.
			Configure(new List<Configer>[] {
				Configurations.displayRightSize
			});
		
		// The input gets preferredFit and the right cell's size, but no font default, unlike the
		// label.
		rightInput = (InputElement)new HCInput(name + " Right Input", right, rightValue).input.
			Configure(new List<Configer>[] {
				Configurations.preferredFit,
				Configurations.displayRightSize,
			});
	}
}
