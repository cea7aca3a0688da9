/// <summary>
/// Holds the five community board cards as strings, one property per slot.
/// </summary>
public class BoardCards {
	public BoardCards() {
	}
	public string b1 { get; set; }
	public string b2 { get; set; }
	public string b3 { get; set; }
	public string b4 { get; set; }
	public string b5 { get; set; }

}
