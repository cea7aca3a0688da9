/// <summary>
/// Summarizes standings after a cycle of a series and derives progress and lead figures by scanning
/// the places array, which every derived member needs non-null.
/// </summary>
public class CycleRecap {
	public CycleRecap () {

	}

	public string userPlayerId { get; set; }
	public string seriesId { get; set;}
	public string tourneyId { get; set;}
	public int finalCompetitorCount { get; set; }
	public int cycleNum { get; set; }
	public PlayerHand hand { get; set; }
	public CompetitorPlace[] places { get; set; }

	public int numFinishing { get { 
		int tot = 0;
		foreach (CompetitorPlace p in places) if (p.finished) tot++;
		return tot;
	}}

	public bool fullyPlayed { get { 
		// A negative final count means the total is not known, so the series is never treated as
		// fully played.
		if (finalCompetitorCount < 0) return false;
		return numFinishing >= finalCompetitorCount;
	}}

	public bool userInLead { get {
		foreach (CompetitorPlace p in places) {
			// Stops at the first entry whose player id matches the user; true only if that entry
			// has place 1.
			if (p.competitor.playerId == userPlayerId) {
					if (p.place == 1) return true;
				else return false;
			}
		}
		return false;
	}}
	public int leadingNet { get {
		// Starts at int.MinValue, which is returned when places is empty.
		int res = int.MinValue;
		foreach (CompetitorPlace p in places) {
				if (p.net > res) res = p.net;
		}
		return res;
	}}

	protected bool IsTie(CompetitorPlace compPlace) {
		foreach (CompetitorPlace p in places) if (p != compPlace && p.place == compPlace.place) return true;
		return false;
	}

	public CompetitorPlace HomePlace() {
		foreach (CompetitorPlace p in places) if (p.competitor.uid == Prefs.userId) return p;
		return null;
	}

	public CompetitorPlace AwayPlace() {
		foreach (CompetitorPlace p in places) if (p.competitor.uid != Prefs.userId) return p;
		return null;
	}
}
