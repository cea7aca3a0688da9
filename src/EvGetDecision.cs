/// <summary>
/// Event body describing the action needed and voluntary betting bounds, turned into one decision
/// prompt for the table's user player.
/// </summary>
public class EvGetDecision : CellEventBody {

	public EvGetDecision() {}

	public HoldemActionNeeded need { get; set; }
	public int minVoluntary { get; set; }
	public int maxVoluntary { get; set; }
	public int[] owedMonies { get; set; }

	public Reaction bbReaction;
	public Reaction saReaction;

	public bool useBB { get; set; }
	public bool bbReactionShown;
	public bool saReactionShown;

	public override GameEvent[] ConstructGameEvents(Table t) {		
		return new GeGetDecision[] { new GeGetDecision(t.userPlayer, this) };
	}
}
