/// <summary>
/// Event body with active flags, reactions and result strings, handed whole to the first
/// show-results event; activeCount counts true flags.
/// </summary>
public class EvCycleResultSetup : CellEventBody {

	public EvCycleResultSetup() {}

	public bool[] active { get; set; }
	public EvEmote[] reactions { get; set;}
	public string[] handResultStrs { get; set;}
	public bool splitPot;

	public int activeCount { get {
		int tot = 0;
		foreach (bool b in active) if (b) tot++;
		return tot;
	}}

	public override GameEvent[] ConstructGameEvents(Table t) {	
		return new GeShowResults1[] { new GeShowResults1(this) };
	}
}
