/// <summary>
/// Event body that delegates event building to its play action, passing the play time.
/// </summary>
public class EvMakeBet : CellEventBody {

	public EvMakeBet() {}

	public PlayAction act { get; set; }
	public PlayTime time { get; set; }
	public int afterStack { get; set; }
	public int afterPot { get; set; }

	public override GameEvent[] ConstructGameEvents(Table t) {
		return act.ConstructGameEvents(t, time);
	}
}
