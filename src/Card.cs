/// <summary>
/// Wraps a card's string code; name simply returns that same code.
/// </summary>
public class Card {
	public Card(string c) {	
		this.c = c;
	}

	public string c { get; set; }
	public string name { get { return c; }}
}
