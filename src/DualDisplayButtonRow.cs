/*
 * Builds one horizontal form row with a text label in a left cell and a clickable button in a
 * right cell, and keeps all five created elements in properties with protected setters. The row is
 * made first, then each cell under the row and each control under its cell, so every parent exists
 * before its children are made.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class DualDisplayButtonRow {

	public RowElement row { get; protected set; }
	public EmptyElement left { get; protected set; }
	public TextElement leftLabel { get; protected set; }
	public EmptyElement right { get; protected set; }
	public ButtonElement rightValue { get; protected set; }

	public DualDisplayButtonRow(string name, Element parent, string leftMsg, string rightMsg, UnityAction action) {
		// Configure returns Element, so each result is cast back to its own type; the cast holds
		// because Configure returns the same object it was called on.
		row = (RowElement)new HCRow(name, parent, true).row.
			Configure(new List<Configer>[] {
				Configurations.dualDisplayRowSpacing,
				Configurations.dualDisplayRowButtonHeight,
				Configurations.embeddedRowWidth
			});
		
		left = (EmptyElement)new HCEmpty(name + " Left", row).empty.
			Configure(new List<Configer>[] {
				Configurations.displayButtonLeftSize,
			});
		
		leftLabel = (TextElement)new HCText(name + " Left Label", left, leftMsg).text.
			Configure(new List<Configer>[] {
				Configurations.preferredFit,
				Configurations.middleRight,
				Configurations.textAlignMiddleRight,
				Configurations.displayButtonLeftSize,
			}).
			Configure(new string[] {
				"displayLabelFont",
				"formContrastColorFont",
			});
		
		right = (EmptyElement)new HCEmpty(name + " Right", row).empty.
			Configure(new List<Configer>[] {
				Configurations.displayButtonRightSize,
			});
		
		// The button's object name is the fixed "Right Value" rather than one derived from name,
		// unlike the other children.
		rightValue = (ButtonElement)new HCButton("Right Value", right, rightMsg, action).button.
			Configure(new List<Configer>[] {
				Configurations.smallFormItemButtonSize,
				Configurations.middleCenter,
			}).
			Configure(new string[] {
				"formItemButtonStyle",
			});
	}
}
