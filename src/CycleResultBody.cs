/// <summary>
/// The updated hand (CycleResultWrapper.resultBody).
/// </summary>
public class CycleResultBody {
	public HoldemCycle cycle;

	public CycleResultBody() {
	}
}
