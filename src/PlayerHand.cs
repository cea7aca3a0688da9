/// <summary>
/// The cards of one hand: the player's two hole cards and the board (flop, turn, river), each card
/// named as the card sprites are, e.g. "Ah".
/// </summary>
public class PlayerHand {
	public string[] hole;
	public string[] flop;
	public string turn;
	public string river;

	public PlayerHand() {
	}
}
