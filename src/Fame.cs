/// <summary>
/// Describes a user for display; firstAndInit throws on a null or empty lastName.
/// </summary>
public class Fame {
	public string userId;
	public string firstName;
	public string lastName;
	public string fbId;
	public int teamId;
	public string description;

	public string firstAndInit { get { return firstName + " " + lastName.Substring(0,1); }}

}
