/// <summary>
/// Event body passing p and s into one animation-reset event.
/// </summary>
public class EvResetAnimations : CellEventBody {

	public EvResetAnimations() {}

	public int p;
	public int s;

	public override GameEvent[] ConstructGameEvents(Table t) {
	  return new GeResetAnimations[] { new GeResetAnimations(p, s) };
	}
}
