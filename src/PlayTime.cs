/*
 * JSON model of a point in a hand, given as the round name and the acting seat.
 */
using com.ralvirex.holdemcombat;

// Json
public class PlayTime {
	public string roundStr { get; set; }
	public int seat { get; set; }
}
