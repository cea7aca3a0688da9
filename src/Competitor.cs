/// <summary>
/// Identifies a match competitor with player, account and team data, and formats names.
/// </summary>
public class Competitor {
	public string uid;
	public string playerId;
	public string fbId;
	public string email;
	public string firstName;
	public string lastName;
	public Team team;

	public Competitor() {
	}

	/// <summary>
	/// Throws on a null or empty lastName because it takes its first character.
	/// </summary>
	public string firstAndInit { get { return firstName + " " + lastName.Substring(0,1); }}
	public string fullName { get { return firstName + " " + lastName; }}
	public bool isUser { get { return uid == User.data.userId; }}
}
