/*
 * JSON models for news feed items. NewsWrapper keeps the raw body and parses it into a News object
 * on every access to news.
 */
using JsonFx.Json;

using com.ralvirex.holdemcombat;

public class News {
	// From json
	public int code { get; set; }
	public string msg { get; set; }
 	public string addl { get; set; }
	public string userId { get; set; }
	public int teamId { get; set; }
	public UserInNews aboutUser { get; set; }
	public HandInNews aboutHand { get; set; }
	public string compareToPlayerId { get; set; }
	public TourneyInNews aboutTourney { get; set; }
	public TeamInNews aboutTeam { get; set; }
	public ChampionshipInNews aboutChampionship { get; set; }
	public bool canCongratulate { get; set; }
	public string congratulatoryText { get; set; }
	
	// Derived
	public string aboutFbId { get { return aboutUser != null ? aboutUser.fbId : string.Empty; } }
	public int supportForTeamId { get { return teamId; } }
	public int difficultyId = 0;
}

public class NewsWrapper {
	public string msgId;
	public string newsId;
	public string body;
	
	/// <summary>
	/// The body is parsed again each time this is read, so callers that read it several times parse
	/// it several times.
	/// </summary>
	public News news { get { return JsonReader.Deserialize<News>(body); } }
	public bool isActive { get { return !deactivated; } }
	public bool deactivated { get; set; }

	public NewsWrapper() { }
}
