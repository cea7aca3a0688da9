/// <summary>
/// Holds an integer state code in s; the shared static instances carry fixed codes from -1 to 4,
/// and the parameterless constructor gives 0.
/// </summary>
public class PlayerState
{
	public static PlayerState waiting = new PlayerState(1);
	public static PlayerState acting = new PlayerState(2);
	public static PlayerState showing = new PlayerState(3);
	public static PlayerState folded = new PlayerState(4);
	public static PlayerState unchanged = new PlayerState(0);
	public static PlayerState virgin = new PlayerState(-1);

	public PlayerState() {
		this.s = 0;
	}

	public PlayerState( int state ) {
		this.s = state;
	}

	public int s { get; set; }
}
