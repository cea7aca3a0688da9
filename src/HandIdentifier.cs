/// <summary>
/// Names one hand by player (the user's place in a series), series and cycle time. The empty one
/// names no hand.
/// </summary>
public class HandIdentifier {
	public string playerId;
	public string seriesId;
	public string cycleTime;

	/// <summary>
	/// The empty identifier; differs from every real hand.
	/// </summary>
	public HandIdentifier(bool real) {
		playerId = string.Empty;
		seriesId = string.Empty;
		cycleTime = string.Empty;
	}

	public HandIdentifier(HoldemCycle cycle) {
		playerId = cycle.playerId;
		seriesId = cycle.series.id;
		cycleTime = cycle.time;
	}

	public HandIdentifier(HandIdentifier other) {
		playerId = other.playerId;
		seriesId = other.seriesId;
		cycleTime = other.cycleTime;
	}

	public bool DifferentSeries(HandIdentifier other) {
		return playerId != other.playerId || seriesId != other.seriesId;
	}

	public bool DifferentCycle(HandIdentifier other) {
		return DifferentSeries(other) || cycleTime != other.cycleTime;
	}
}
