/// <summary>
/// Describes an action needed with id, name, amount and round, plus five named integer constants.
/// </summary>
public class HoldemActionNeeded {
	public const int BLIND_OWED = 1;
	public const int ANTE_OWED = 2;
	public const int BLIND_OPTION = 3;
	public const int BET_OPTION = 4;
	public const int BET_OWED = 5;

	public int id { get; set; }
	public string name { get; set; } 
	public int amt { get; set; }
	public string roundStr { get; set; }

	public HoldemActionNeeded() {
	}
}
