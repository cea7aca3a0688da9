/// <summary>
/// A timeline as it reaches the table, with whether the user has any decision left in the hand.
/// </summary>
public class TimelineNewsBundle {
	public TimelineNewsBundle() {
	}

	public TimelineResult tl { get; set; }
	public bool userIsDone { get; set; }
}
