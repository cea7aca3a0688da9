/// <summary>
/// The cells of a timeline. Cells are played one after another, and the events of one cell together.
/// </summary>
public class Timeline {
	public Timeline() {
	}

	public TimeCell[] cells { get; set; }
}
