/// <summary>
/// A bonus as it applies to the user now (current) or soon (upcoming), with its one-line summary.
/// </summary>
public class BonusRecap {
	public BonusLike bonus;
	public string summary;

	public BonusRecap() {
	}

	public void BuildMatchListing<T>(MessageFormBuilderHC<T> fb, Element row) where T : MessageForm {
		new HCText("Bonus Description", row, bonus.shortDesc, 300).text
			.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
			.Configure("formTextModerateFont");
		new HCText("Bonus Summary", row, summary, 300).text
			.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
			.Configure("formTextNormalFont");
		if (bonus.footnote != null && bonus.footnote != string.Empty) {
			new HCText("Bonus Footnote", row, "<size=85%>" + bonus.footnote + "</size>", 300).text
				.Configure(Configurations.textItemMessageWidth, Configurations.textAlignCenter)
				.Configure("formTextNormalFont");
		}
	}
}
