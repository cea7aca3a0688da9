/// <summary>
/// Holds one competitor's standing in a cycle and formats the place as an ordinal.
/// </summary>
public class CompetitorPlace {

	public bool refunded;

	public CompetitorPlace() {
	} 

	public Competitor competitor { get; set; }
	public int place { get; set; }
	public int numCompleted { get; set; }
	public int net { get; set; }
	public bool finished { get; set; }

	public string PlaceStr() {
		string res;
		// Zero or negative places read as not placed; above 3 all take "th", so 4 gives "4th".
		if (place <= 0) res = "N/A";
		else if (place == 1) res = "1st";
		else if (place == 2) res = "2nd";
		else if (place == 3) res = "3rd";
		else res = place + "th";
		return res;
	}
}
