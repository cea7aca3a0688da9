/// <summary>
/// Event body carrying rebuy needs per new seat, shown by one rebuy event.
/// </summary>
public class EvRebuys : CellEventBody {

	public EvRebuys() {}

	public int[] rebuysNeededNewSeats { get; set; }
  
	public override GameEvent[] ConstructGameEvents(Table t) {
		return new GeShowRebuys[] { new GeShowRebuys(this) };
	}
}
