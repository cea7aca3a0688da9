/// <summary>
/// Event body that passes its animation fields straight into one player animation event.
/// </summary>
public class EvAnimate : CellEventBody {

	public EvAnimate() {}

	public int st { get; set; }
	public float pb { get; set; }
	/// <summary>
	/// mga is an untyped object handed through unchanged.
	/// </summary>
	public object mga;
	public ClipRequest cr { get; set; }
	public string say { get; set; }
	public float pa { get; set; }
	public Emotion e { get; set; }
	public bool or;

	public override GameEvent[] ConstructGameEvents(Table t) {
		return new GePlayerAnimate[] { new GePlayerAnimate(st, pb, cr, say, pa, e, mga, or) };
	}
}
