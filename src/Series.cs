/// <summary>
/// One match (a series of hands) as the server describes it.
/// </summary>
public class Series {
	public string id;
	public string number;
	public string formattedMatchTypeDesc;
	public bool isElimination;
	public bool graded;
	public int numOpps;
	public int totCyclesToPlay;
	/// <summary>
	/// Hands played at each blind level.
	/// </summary>
	public int blindSteps;
	public long expiresMillis;

	public Series() {
	}
}
