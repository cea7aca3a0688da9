/// <summary>
/// The chair at the table for one seat of the cycle; chair 0 is the user's.
/// </summary>
public class SeatMapItem {
	public SeatMapItem() {
	}

	public int chair { get; set; }
}
