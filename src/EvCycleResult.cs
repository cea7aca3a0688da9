/// <summary>
/// Event body carrying arrays of end-of-cycle results, built into a single show-results event that
/// receives the whole body.
/// </summary>
public class EvCycleResult : CellEventBody {

	public EvCycleResult() {}

	public bool[] active { get; set; }
	public int[] amtsSpent { get; set; }
	public int[] amtsWon { get; set; }
	public int[] amtsRefunded { get; set; }
	public int[] sideActionNets;
	public int[] afterStacks;
	public int newUserNet { get; set; }
	public int[] rebuysNeededOldSeats { get; set; }
	public int[] rebuysNeededNewSeats { get; set; }
	public bool splitPot;
	public string[] handResultStrs { get; set; }
	public bool killDeadPlayers;

	/// <summary>
	/// Counts true entries of active, e.g. {true,false,true} gives 2; throws if active is null.
	/// </summary>
	public int activeCount { get {
		int tot = 0;
		foreach (bool b in active) if (b) tot++;
		return tot;
	}}

	public override GameEvent[] ConstructGameEvents(Table t) {	
		return new GeShowResults2[] { new GeShowResults2(this) };
	}
}
