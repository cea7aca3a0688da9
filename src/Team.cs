/// <summary>
/// The team a user plays for (the id goes into ReplayId and the congratulations calls).
/// </summary>
public class Team {
	public int id;

	public Team() {
	}
}
