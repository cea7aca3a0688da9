/*
 * Builds one store entry as a horizontal row with description text, price text and a buy button,
 * in that order. The row itself is local, and only the three controls are kept in properties.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class StoreRow {

	public TextElement description { get; protected set; }
	public TextElement price { get; protected set; }
	public ButtonElement buyButton { get; protected set; }

	public StoreRow(string name, Element parent, string descMsg, string priceMsg, string buyMsg, UnityAction buyAction, bool isBuyable) {
		RowElement row = (RowElement)new HCRow(name, parent, true).row.
			Configure(new string[] {
				Constants.formRowImage,
			});
		description = (TextElement)new HCText(name + " Desc", row, descMsg).text.
			Configure(new List<Configer>[] {
				Configurations.storeItemDescWidth,
				Configurations.preferredFitVertical,
			}).
			Configure(new string[] {
				"formTextModerateFont",
			});
		price = (TextElement)new HCText(name + " Price", row, priceMsg).text.
			Configure(new List<Configer>[] {
				Configurations.storeItemPriceWidth,
				Configurations.preferredFitVertical,
			}).
			Configure(new string[] {
				"formTextModerateFont",
			});
		buyButton = (ButtonElement)new HCButton(name + " Buy", row, buyMsg, buyAction).button.
			Configure(new List<Configer>[] {
				Configurations.largeFormItemButtonSize,
			}).
			Configure(new string[] {
				"formItemButtonStyle"
			});
		// The label gets its own font default, separate from the button style.
		buyButton.label.
			Configure(new string[] {
				"formItemButtonFont"
			});
		// Set last; with isBuyable false, the button is still made and shown but cannot be
		// clicked.
		buyButton.button.interactable = isBuyable;
	}
}
