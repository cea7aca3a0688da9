/// <summary>
/// Holds a player's two hole cards as strings.
/// </summary>
public class HoleCards {
	public HoleCards() {
	}
	public string c1 { get; set; }
	public string c2 { get; set; }
}
