/// <summary>
/// The user's lifetime record, shown on the account form.
/// </summary>
public class UserGlory {
	public int gold;
	public int matchWins;

	public UserGlory() {
	}
}
