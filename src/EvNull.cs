/// <summary>
/// Event body that always yields one GeNull event.
/// </summary>
public class EvNull : CellEventBody {

	public EvNull() {}

	public override GameEvent[] ConstructGameEvents(Table t) {
		return new GeNull[] { new GeNull() };
	}
}
