/// <summary>
/// One timeline reply from the server: the cycle it belongs to, the timeline of events to play, the
/// crowd chatter shown between hands, and whether the hand is being resumed.
/// </summary>
public class TimelineResult {
	public TimelineResult() {
	}

	public HoldemCycle cycle { get; set; }
	public Timeline timeline { get; set; }
	public CrowdChatter chatter { get; set; }
	public bool isResumption { get; set; }
}
