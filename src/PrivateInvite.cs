/// <summary>
/// An invitation to a friend's private match, listed in the lobby; player is the user's own place
/// in that match, so accepting it is resuming that player.
/// </summary>
public class PrivateInvite {
	public string fromName;
	public string fromFbId;
	public Series series;
	public SeriesPlayer player;

	public PrivateInvite() {
	}

	public void BuildMatchListing<T>(MessageFormBuilderHC<T> fb, Element row) where T : MessageForm {
		string title = "Match " + series.number + series.formattedMatchTypeDesc;
		string caption = "Expires at " + Utils.FormatTime(series.expiresMillis);
		string playerId = player.id;
		new PhotoBlock(row, "Invitation From\n" + fromName, title, fromFbId, caption, "Accept  Invitation",
			() => { Singleton<Dispatcher>.i.ResumeSpecificMatch(playerId); });
	}

	/// <summary>
	/// The data that goes with a Facebook invitation: the match and the inviting player.
	/// </summary>
	public static string MakeJs(Series series, SeriesPlayer player) {
		return string.Format("{{\"seriesId\":\"{0}\",\"playerId\":\"{1}\"}}", series.id, player.id);
	}
}
