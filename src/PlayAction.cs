/*
 * Turns one betting action received as JSON into the game events that replay it at a table. The
 * constants are the action ids. The short JSON keys am, mp, vp and rp are exposed through readable
 * aliases. ConstructGameEvents looks up the acting player by the PlayTime, then returns one event
 * per known action, or an empty array for straddles, id 0 or unknown ids.
 */
using JsonFx.Json;
using UnityEngine;

using com.ralvirex.holdemcombat;

public class PlayAction {
	public const int POST_BLIND = 1;
	public const int POST_ANTE  = 2;
	public const int STRADDLE   = 3; // not currently implemented
	public const int CHECK      = 4;
	public const int BET        = 5;
	public const int RAISE      = 6;
	public const int CALL       = 7;
	public const int FOLD       = 8;
	public const int SIDEACTION = 9;

 	// Json
	public int id { get; set; } // 0 = invalid/placeholder
	public string name { get; set; }

	public int am { get; set; } // amount bet by the player (so total, not mandatory + amount voluntarily added)
	public int amtBet { get { return am; } }

	public int mp { get; set; }
	public int mandatoryPortion { get { return mp; } }
	public int vp { get; set; }
	public int voluntaryPortion { get { return vp; } }
	public int rp { get; set; }
	public int raisePortion { get { return rp; } }

	/// <summary>
	/// This is the minimum that a following raise must reach.
	/// </summary>
	public int newRaiseFloor { get; set; } // should be only one that's not matched by amtBet
	
	/// <summary>
	/// Both blinds and antes count as posts.
	/// </summary>
	public bool isPost()  { return id == POST_BLIND || id == POST_ANTE; }
	public bool isCheck() { return id == CHECK; }
	public bool isBet()   { return id == BET; }
	public bool isRaise() { return id == RAISE; }
	public bool isCall()  { return id == CALL; }
	public bool isFold()  { return id == FOLD; }

	// External API
	public GameEvent[] ConstructGameEvents(Table t, PlayTime time) {
		GameEvent evt = null;
		Player player = t.PlayerAtTime(time);

		switch (id) {
			case POST_ANTE:
				evt = new GePlayerPostBlind(player, amtBet, Utils.Romanize(amtBet) + " (Ante)", "BetSmall"); break;
			case POST_BLIND:
				evt = new GePlayerPostBlind(player, amtBet, Utils.Romanize(amtBet) + " (Blind)", "BetSmall"); break;
			case STRADDLE:
				evt = null; break; // not currently implemented
			case CHECK:
				evt = new GePlayerCheck(player, Utils.Romanize(0) + " (Check)", "Check"); break;
			case BET:
				// BET is odd because can occur in 'Deal' round, and for 'seat 1' player (i.e., dealer)
				if (time.roundStr == "Deal" && time.seat == 1) { evt = new GePlayerRaise(player, mandatoryPortion, raisePortion,
					Utils.Romanize(amtBet) + " (Raise " + Utils.Romanize(raisePortion) + ")", "BetLarge"); }
				else {
					evt = new GePlayerBet(player, amtBet, Utils.Romanize(amtBet) + " (Bet)", "BetMedium"); }
				break;
			case RAISE: // raise is raisePortion, so *additional money* to put in, as opposed to cumulative
				evt = new GePlayerRaise(player, mandatoryPortion, raisePortion, Utils.Romanize(amtBet) + " (Raise " + Utils.Romanize(raisePortion) + ")", "BetLarge"); break;
			case CALL:
				evt = new GePlayerCall(player, amtBet, Utils.Romanize(amtBet) + " (Call)", "BetSmall"); break;
			case FOLD:
				evt = new GePlayerFold(player, Utils.Romanize(0) + " (Fold)", "Discard"); break;
			default:
				evt = null; break;
		}

		// Callers always get an array and never null. It holds zero or one event.
		return evt == null ? new GameEvent[] {} : new GameEvent[] { evt };
	}
}
