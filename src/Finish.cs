/// <summary>
/// Holds one player's result in a series and offers static helpers that scan a finishes array
/// against the logged-in user.
/// </summary>
public class Finish {
	public string playerId;
	public UserData user;
	public int handsPlayed;
	public int place;
	public int goldWon;
	public int net;
	public bool refunded;
	public bool tied;

	public Finish() {
	}

	public string placeStr { get  {
		string res;
		if (place <= 0) res = "N/A";
		else if (place == 1) res = "1st";
		else if (place == 2) res = "2nd";
		else if (place == 3) res = "3rd";
		else res = place + "th";
		return res;
	}}

	public static Finish HomeFinish(Finish[] fs) {
		foreach (Finish f in fs) if (f.user.userId == User.data.userId) return f;
		return null;
	}

	public static Finish AwayFinish(Finish[] fs) {
		foreach (Finish f in fs) if (f.user.userId != User.data.userId) return f;
		return null;
	}

	public static int NumFinishing(Finish[] fs) {
		int tot = 0;
		// Zero or negative places are not counted as finishing.
		foreach (Finish f in fs) tot += f.place > 0 ? 1 : 0;
		return tot;
	}

	public static bool UserInLead(Finish[] fs) {
		// Both start at int.MaxValue, so the user leads only with a positive place better than
		// every other positive place, e.g. user 1 and others 2 and 3 gives true, while an unplaced
		// user gives false.
		int userPlace = int.MaxValue;
		int inLeadPlace = int.MaxValue;
		foreach (Finish f in fs) {
			if (f.user.userId == User.data.userId && f.place > 0) userPlace = f.place;
			else if (f.place > 0 && f.place < inLeadPlace) inLeadPlace = f.place;
		}
		return userPlace < inLeadPlace;
	}
   
	public static int LeadingNet(Finish[] fs) {
		int res = int.MinValue;
		foreach (Finish f in fs) {
			if (f.net > res) res = f.net;
		}
		return res;
	}
}
