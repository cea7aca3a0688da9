/// <summary>
/// Record of one player's stacks, place and whether that player is the user.
/// </summary>
public class ChipStatus {
	public string name;
	public int currStack;
	public int netStack; 
	public int place;
	public bool isUser;

	public ChipStatus() {
	}
}
