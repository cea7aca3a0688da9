/// <summary>
/// Captures the user's progress in a series against one challenger, with derived timing and
/// progress flags, and adds one listing row to a message form. The builder takes the user's finish
/// and the first other finish, formats place, net and hand counts for each, then adds match id, a
/// result or stakes line, photo blocks or an expiry clock, and history and resume buttons. The
/// series graded flag picks which parts appear.
/// </summary>
public class DuplicateSnapshot : V2Snapshot {
	public SeriesPlayer player { get; set; }
	public Series series { get; set; }
	
	public Finish[] finishes;
	public int price;
	public int prizePool;

	public Finish homeFinish { get { return Finish.HomeFinish(finishes); }}
	public Finish awayFinish { get { return Finish.AwayFinish(finishes); }}

	public DuplicateSnapshot() {}

	public string playerId { get { return player.id; }}
	public string seriesId { get { return series.id; }}
	public string seriesNum { get { return series.number; }}
	public int numCyclesCompleted { get { return player.numCyclesCompleted; }}
	public int totCyclesToPlay { get { return series.totCyclesToPlay; }}
	public int numOpps { get { return series.numOpps; }}
	public long expiresMillis { get { return series.expiresMillis; }}
	/// <summary>
	/// Expired once the expiry time is at or before now; active is simply its negation.
	/// </summary>
	public bool expired { get { return expiresMillis <= Utils.NowMillis(); }}
	public bool active { get { return ! expired; }}
	public bool isStillPlayable { get { return active && numCyclesCompleted < totCyclesToPlay; }}
	public bool moreHandsToPlay { get { return totCyclesToPlay > numCyclesCompleted; }}

	public void BuildMatchListing<T>(MessageFormBuilderHC<T> fb, Element list) where T : MessageForm {
		Element row = new HCRow("Duplicate Snapshot Row", list, false).row.Configure(Configurations.extraBottomVerticalPadding, Configurations.activateImage);
	
		string otherPlayerTieStr = string.Empty;
		string otherPlayerNetStr = string.Empty;
	
		string otherPlacementStr = string.Empty;
	
		string homePlayerTieStr = string.Empty;
		string homePlayerNetStr = string.Empty;
	
		string homePlacementStr = string.Empty;
	
		// Home is the finish matching the logged-in user; away is the first other finish, or null
		// when there is no challenger.
		Finish home = Finish.HomeFinish(finishes);
		Finish away = Finish.AwayFinish(finishes);
	
		homePlayerTieStr = series.graded && home.tied ? " (Tie)" : string.Empty;
		homePlacementStr = PlaceStr(home.place, home.placeStr, homePlayerTieStr);
		// A graded match with no challenger and a placed user shows a default win instead, and a
		// refund then overrides both.
		if (away == null && series.graded && home.place > 0) homePlacementStr = "Winner by Default";
		if (home.refunded) homePlacementStr = "Match Refunded";
		// Pluralizes hands, so 1 gives "1 Hand Completed" and 4 gives "4 Hands Completed".
		homePlayerNetStr = "Match Net: " + Utils.RomanizeWithSign(home.net) + "\n" + home.handsPlayed + (home.handsPlayed == 1 ? " Hand" : " Hands") + " Completed";

		if (away != null) {
			otherPlayerTieStr = series.graded && away.tied ? " (Tie)" : string.Empty;
		
			otherPlacementStr = PlaceStr(away.place, away.placeStr, otherPlayerTieStr);
			otherPlayerNetStr = "Match Net: " + Utils.RomanizeWithSign(away.net) + "\n" + away.handsPlayed + (away.handsPlayed == 1 ? " Hand" : " Hands") + " Completed";
		}
		string matchNum = "Match " + series.number + series.formattedMatchTypeDesc;
		// Marks the current table only when this player id is the last real hand's and the match
		// is active with hands left.
		matchNum += (playerId == User.lastRealHandId.playerId && active && moreHandsToPlay) ? "\n(Current Table)" : string.Empty;
		new HCText("Match ID", row, matchNum, 300);

		if (series.graded) { 
			// Counts as won when gold was won or the user took first in a free match; otherwise a
			// priced match shows its price as lost, and a free one shows zero.
			if (home.goldWon > 0 || (price == 0 && home.place == 1)) {
				string playWonStr = "Won " + Utils.FormatPositiveNumber(home.goldWon) + " Gold Coins";
				new HCText("Won", row, playWonStr, 300).text.Configure("formTextMajorFont");
			} else if (price > 0) {
				string playLostStr = "Lost " + Utils.FormatPositiveNumber(price) + " Gold Coins";
				new HCText("Lost", row, playLostStr, 300).text.Configure("formTextModerateFont");
			} else {
				new HCText("Lost", row, "Lost 0 Gold Coins", 300).text.Configure("formTextModerateFont");
			}

			// show both players here...
			BiParticipantsPanel bi = new BiParticipantsPanel(row);
			new PhotoBlock(bi.homePhotoBlock, "You\n" + home.user.firstAndInit, string.Empty, home.user.fbId, homePlacementStr + "\n" + homePlayerNetStr, string.Empty);
			string challngrStr = "No Challenger\n\n";
		
			if (away != null) new PhotoBlock(bi.awayPhotoBlock, "Challenger\n" + away.user.firstAndInit, string.Empty, away.user.fbId, otherPlacementStr + "\n" + otherPlayerNetStr, string.Empty);
			else new PhotoBlock(bi.awayPhotoBlock, challngrStr, string.Empty, string.Empty, string.Empty, string.Empty);
			
		} else if (prizePool > 0) {
			string prize = "Betting To Win " + Utils.FormatPositiveNumber(prizePool) + " Gold Coins";
			new HCText("Match Stakes", row, prize, 300).text.Configure("formTextModerateFont");
		}
		if (! series.graded) {
			// With hands left the text shows expiry; once all are played it shows when results
			// arrive, both at the expiry time.
			string comesDown = moreHandsToPlay ? (expired ? "Expired at " : "Expires at ") + Utils.FormatTime(expiresMillis) : "Results After " + Utils.FormatTime(expiresMillis);
			new HCText("Match Completes", row, comesDown, 300);
			if (active) {
				ClockDisplay clock = new HCClock("Expires Clock", row).clock.GetClock();
				clock.deadlineMillis = expiresMillis;
				clock.suffix = " Remaining";
			}
		}

		string handsPlayed = player.numCyclesCompleted == 1 ? ("<size=75%>" + "1 Hand Played") : ("<size=75%>" + player.numCyclesCompleted + " Hands Played");
		ButtonElement historyBtn = (ButtonElement) new HCButton("Hand History", row, "Hand  History\n" + handsPlayed).DuplicateHistory(playerId).Configure(Configurations.largeFormItemButtonSize).Configure("formItemButtonStyle");
		historyBtn.label.Configure("formItemButtonFont");
		// A resume button is added beside history only while the match is active with hands left;
		// historyBtn is reused for it.
		if (active && moreHandsToPlay) {
			historyBtn = (ButtonElement)new HCButton("Resume Match", row, "Resume  Match").ResumeMatch(playerId).Configure(Configurations.largeFormItemButtonSize).Configure("formItemButtonStyle");
			historyBtn.label.Configure("formItemButtonFont");
		}
	}

	/// <summary>
	/// Ungraded wins over everything; then a place of zero or below reads as not finished;
	/// otherwise the ordinal plus any tie text, e.g. "1st (Tie)".
	/// </summary>
	protected string PlaceStr(int place, string baseStr, string tieStr) {
		string placeStr = string.Empty;
		if (! series.graded) {
	   	placeStr = "Not Yet Graded"; 
	   } else if (place <= 0) {
	   	placeStr = "Did Not Finish";
	   } else {
			placeStr = baseStr + tieStr;
		}
		return placeStr;
	}
}
