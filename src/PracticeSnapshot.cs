/// <summary>
/// A practice match as the lobby and the practice history show it.
/// </summary>
public class PracticeSnapshot : V2Snapshot {
	/// <summary>
	/// Both player and series must be set before any of the derived properties below are read,
	/// since each one dereferences them directly.
	/// </summary>
	public SeriesPlayer player { get; set; }
	public Series series { get; set; }

	public Finish finish;
	public int price;

	public PracticeSnapshot() {}

	public string playerId { get { return player.id; }}
	public long expiresMillis { get { return series.expiresMillis; }}
	/// <summary>
	/// Expiry is inclusive: once the current millis reach expiresMillis, the match counts as
	/// expired and no longer active.
	/// </summary>
	public bool expired { get { return expiresMillis <= Utils.NowMillis(); }}
	public bool active { get { return ! expired; }}
	/// <summary>
	/// True while fewer cycles are completed than the series asks for. For example, 10 to play with
	/// 9 done gives true, and 10 with 10 done gives false.
	/// </summary>
	public bool moreHandsToPlay { get { return series.totCyclesToPlay > player.numCyclesCompleted; }}

	/// <summary>
	/// One listing row: match id, the result once all hands are played or else the expiry, and the
	/// history and resume buttons.
	/// </summary>
	public void BuildMatchListing<T>(MessageFormBuilderHC<T> fb, Element list) where T : MessageForm {
		Element row = new HCRow("Practice Snapshot Row", list, false).row.Configure(Configurations.extraBottomVerticalPadding, Configurations.activateImage);

		string matchNum = "Match " + series.number + series.formattedMatchTypeDesc;
		// The current-table note is added only when this player id matches the user's last real
		// hand and the match is still live with hands left.
		matchNum += (playerId == User.lastRealHandId.playerId && active && moreHandsToPlay) ? "\n(Current Table)" : string.Empty;
		new HCText("Match ID", row, matchNum, 300);

		// A match with all hands played but no finish record falls through to the expiry text
		// instead of showing a net.
		if (! moreHandsToPlay && finish != null) {
			new HCText("Match Net", row, "Match Net: " + Utils.RomanizeWithSign(finish.net), 300).text.Configure("formTextModerateFont");
		} else {
			string comesDown = (expired ? "Expired at " : "Expires at ") + Utils.FormatTime(expiresMillis);
			new HCText("Match Completes", row, comesDown, 300);
			// The countdown clock is added only before expiry. An expired match shows only the
			// time it expired.
			if (active) {
				ClockDisplay clock = new HCClock("Expires Clock", row).clock.GetClock();
				clock.deadlineMillis = expiresMillis;
				clock.suffix = " Remaining";
			}
		}

		// The singular form is used only at exactly one. Zero gives "0 Hands Played".
		string handsPlayed = player.numCyclesCompleted == 1 ? ("<size=75%>" + "1 Hand Played") : ("<size=75%>" + player.numCyclesCompleted + " Hands Played");
		ButtonElement historyBtn = (ButtonElement) new HCButton("Hand History", row, "Hand  History\n" + handsPlayed).PracticeHistory(playerId).Configure(Configurations.largeFormItemButtonSize).Configure("formItemButtonStyle");
		historyBtn.label.Configure("formItemButtonFont");
		// The resume button is placed after the history button in the same row, and only while the
		// match is live with hands left. historyBtn is reused to hold it.
		if (active && moreHandsToPlay) {
			historyBtn = (ButtonElement)new HCButton("Resume Match", row, "Resume  Match").ResumeMatch(playerId).Configure(Configurations.largeFormItemButtonSize).Configure("formItemButtonStyle");
			historyBtn.label.Configure("formItemButtonFont");
		}
	}
}
