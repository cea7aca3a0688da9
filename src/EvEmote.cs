/// <summary>
/// Event body that passes s and an emotion into one emote event.
/// </summary>
public class EvEmote : CellEventBody {

	public EvEmote() {}

	public int s { get; set; }
	public Emotion e { get; set; }

	public override GameEvent[] ConstructGameEvents(Table t) {
	  return new GeEmote[] { new GeEmote(s, e) };
	}
}
