/// <summary>
/// Captures the user's entry in an elimination series, where the graded flag marks completion, and
/// adds one listing row: match id, then place and won-or-lost text when completed, or stakes,
/// expiry text and a countdown otherwise, then history and resume buttons.
/// </summary>
public class EliminationSnapshot : V2Snapshot {
	public SeriesPlayer player { get; set; }
	public Series series { get; set; }
		
	public Finish finish;
	public int userPlace;
	public string userPlaceStr;
	public int userPayout;
	public int price;
	public int prizePool;
	public bool graded;
	public bool reallyGraded;

	public EliminationSnapshot() {}

	public bool completed { get { return graded; }}
	public string playerId { get { return player.id; }}
	public string seriesId { get { return series.id; }}
	public string seriesNum { get { return series.number; }}
	public int numCyclesCompleted { get { return player.numCyclesCompleted; }}
	public int totCyclesToPlay { get { return series.totCyclesToPlay; }}
	public int numOpps { get { return series.numOpps; }}
	public long expiresMillis { get { return series.expiresMillis; }}
	public bool expired { get { return expiresMillis <= Utils.NowMillis(); }}
	public bool active { get { return ! expired; }}
	/// <summary>
	/// Hands remain exactly until grading, regardless of cycle counts.
	/// </summary>
	public bool moreHandsToPlay { get { return ! graded; }}

	public void BuildMatchListing<T>(MessageFormBuilderHC<T> fb, Element list) where T : MessageForm {
		Element row = new HCRow("Elimination Snapshot Row", list, false).row.Configure(Configurations.extraBottomVerticalPadding, Configurations.activateImage);
	
		string matchNum = "Match " + series.number + series.formattedMatchTypeDesc;
		// The current table marker needs this player id to match the last real hand and the match
		// to be open.
		matchNum += (playerId == User.lastRealHandId.playerId && active && moreHandsToPlay) ? "\n(Current Table)" : string.Empty;
		new HCText("Match ID", row, matchNum, 300);

		if (completed) { 

			// Only an exactly empty userPlaceStr suppresses the place line.
			if (userPlaceStr != string.Empty) new HCText("Place", row, "You Finished in " + userPlaceStr + " Place", 300);

			// A payout, or first place in a free match, counts as a win; anything else shows the
			// price as lost, including "Lost 0" on a free match.
			if (userPayout > 0 || (price == 0 && userPlace == 1)) {	
				string playWonStr = "Won " + Utils.FormatPositiveNumber(userPayout) + " Gold Coins";
				new HCText("Won", row, playWonStr, 300).text.Configure("formTextMajorFont");
			} else {
				string playLostStr = "Lost " + Utils.FormatPositiveNumber(price) + " Gold Coins";
				new HCText("Lost", row, playLostStr, 300).text.Configure("formTextModerateFont");
			}
		} else {
			// Before grading an expired match already reads as lost for the price; an active one
			// shows the prize pool at stake.
			string prize = expired ? "Lost " + Utils.FormatPositiveNumber(price) + " Gold Coins" : "Betting To Win " + Utils.FormatPositiveNumber(prizePool) + " Gold Coins";
			new HCText("Match Stakes", row, prize, 300).text.Configure("formTextModerateFont");
		}
		if (! completed) {
			string comesDown = (expired ? "Expired at " : "Expires at ") + Utils.FormatTime(expiresMillis);
			new HCText("Match Completes", row, comesDown, 300);
			// The clock counts down to expiry with a " Remaining" suffix, and only while active.
			if (active) {
				ClockDisplay clock = new HCClock("Expires Clock", row).clock.GetClock();
				clock.deadlineMillis = expiresMillis;
				clock.suffix = " Remaining";
			}
		}

		string handsPlayed = player.numCyclesCompleted == 1 ? ("<size=75%>" + "1 Hand Played") : ("<size=75%>" + player.numCyclesCompleted + " Hands Played");
		ButtonElement historyBtn = (ButtonElement) new HCButton("Hand History", row, "Hand  History\n" + handsPlayed).EliminationHistory(playerId).Configure(Configurations.largeFormItemButtonSize).Configure("formItemButtonStyle");
		historyBtn.label.Configure("formItemButtonFont");
		// Resume appears only while active and ungraded.
		if (active && moreHandsToPlay) {
			historyBtn = (ButtonElement)new HCButton("Resume Match", row, "Resume  Match").ResumeMatch(playerId).Configure(Configurations.largeFormItemButtonSize).Configure("formItemButtonStyle");
			historyBtn.label.Configure("formItemButtonFont");
		}
	}
}
