/*
 * Builds a labeled checkbox row under a parent and exposes its parts through read-only properties.
 * A text label sits inside the left box and a checkmark element inside the right box, each sized
 * through configurations.
 */
using UnityEngine;

/*
A horizontal row with a right-aligned text label on the left and a checkbox on the right.
 */ 
public class CheckboxRow {

    public CheckboxRow(string name, Element parent, string msg) {
        RowElement row = (RowElement)new HCRow(name, parent, true).row
            .Configure(Configurations.inputCheckboxRowSpacing, Configurations.dualDisplayRowHeight, Configurations.embeddedRowWidth);

        left = (EmptyElement)new HCEmpty(name + " Left", row).empty
            .Configure(Configurations.inputCheckboxLeftSize);

        leftLabel = (TextElement)new HCText(name + " Left Label", left, msg, 300).text
            .Configure(Configurations.preferredFit, Configurations.middleRight, Configurations.textAlignMiddleRight, Configurations.inputCheckboxLeftSize)
            .Configure("displayLabelFont");

        // The right box takes the bare name also given to the row, while the left parts get "
        // Left" and " Left Label" suffixes.
        right = (EmptyElement)new HCEmpty(name, row).empty
            .Configure(Configurations.inputCheckboxRightSize);

        // The checked state is reached through rightCheck.toggle.
        rightCheck = new HCCheckmark(name + " Right Check", right).checkmark;
    }

    public EmptyElement left { get; protected set; }

    public TextElement leftLabel { get; protected set; }

    public EmptyElement right { get; protected set; }

    public CheckmarkElement rightCheck { get; protected set; }
}
