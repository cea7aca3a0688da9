/// <summary>
/// Maps the round name to a shuffle-and-deal event or a board deal given 2, 3 or 4.
/// </summary>
public class EvDealCards : CellEventBody {

	public EvDealCards() {}

	public PlayTime time { get; set; }

	public override GameEvent[] ConstructGameEvents(Table t) {
		if (time.roundStr == "Deal") return new GeShuffleAndDeal[] { new GeShuffleAndDeal() };
		if (time.roundStr == "Flop") return new GeDealBoard[] { new GeDealBoard(2) };
		if (time.roundStr == "Turn") return new GeDealBoard[] { new GeDealBoard(3) };
		if (time.roundStr == "River") return new GeDealBoard[] { new GeDealBoard(4) };
		// Other round names return null rather than an empty array.
		return null;
	}
}
