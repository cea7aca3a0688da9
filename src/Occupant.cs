/*
 * JSON model of a table seat occupant, with its name, avatar, current and original seat.
 */
using JsonFx.Json;

using com.ralvirex.holdemcombat;

public class Occupant {
	public int priorWinLoss;

	// Json
	public int avatar { get; set; }
	public string firstName { get; set; }
	public string lastName { get; set; }
	public int seat { get; set; }
	public int origSeat { get; set; }
	public int cycleStartingStack { get; set; }
}
