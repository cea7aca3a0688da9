/// <summary>
/// One step of a timeline: its events, each a tag and a body (see CellEvent).
/// </summary>
public class TimeCell {
	public TimeCell() {
	}

	public CellEvent[] e { get; set; }
}
