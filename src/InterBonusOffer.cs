/// <summary>
/// Fills a message form with a bonus offer: the title is replaced, then one row gets subtitle, body
/// text, terms and an optional footnote.
/// </summary>
public class InterBonusOffer : Interstitial {
	public int id;
	public int msgId;
	public MatchBonusOffer offer;

	public InterBonusOffer() {
	}

	public override void ExtendForm<T>(MessageFormBuilderHC<T> fb, Element container) {
		fb.ChangeTitle(offer.title);
		Element row = new HCRow("Inter Bonus Offer Row", container, false).row;
		// Store-based bonuses skip the price line, leaving just a line break before the start
		// text.
		string pricesLine = offer.recap.bonus.storeBased ? "\n" : "\n<color=white>" + offer.pricesString + "</color>\n\n";
		new HCText("Offer Subtitle", row, offer.subtitle, 300).text.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter).Configure("formTextMajorFont");
		new HCText("Offer Text", row, offer.text, 300).text.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter).Configure("formTextModerateFont");
		new HCText("Offer Terms", row, pricesLine + offer.startByString, 300).text.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter).Configure("formTextNormalFont");
		// The footnote row is added only for non-null, non-empty text, at 85% size.
		if (offer.recap.bonus.footnote != null && offer.recap.bonus.footnote != string.Empty) {
			new HCText("Offer Footnote", row, "<size=85%>" + offer.recap.bonus.footnote + "</size>", 300).text.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter).Configure("formTextNormalFont");

		}


	}
}
