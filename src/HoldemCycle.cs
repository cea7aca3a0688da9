/// <summary>
/// Holds the state of one hand in a series: players, hands, stacks, seats and blinds.
/// </summary>
public class HoldemCycle {
	public HoldemCycle() {
	}

	public int cycleNum { get; set; }
	public Series series { get; set; }
	public SeriesPlayer seriesPlayer { get; set; }
	public Occupant[] players { get; set; }
	public PlayerHand[] hands { get; set; }
	public int[] currStacks;
	public int userSeat { get; set; }
	public SeatMapItem[] seatToChairMap { get; set; }
	public int buttonSeat;
	public int smallBlindSeat;
	public string time { get; set; }
	public bool seriesFinished;
	public int currSmallBlind;
	public int currBigBlind;


	/// <summary>
	/// Treats cycleNum as zero-based: with 10 to play, cycle 9 is the last and handsRemaining is 0.
	/// </summary>
	public bool lastHand { get { return cycleNum >= series.totCyclesToPlay - 1; }}
	public int handsRemaining { get { return series.totCyclesToPlay - 1 - cycleNum; }}
	public string playerId { get { return seriesPlayer.id; }}
	public int numPlayers { get { return players.Length; }}
	/// <summary>
	/// Builds a new identifier from this cycle on each read.
	/// </summary>
	public HandIdentifier handIdentifier { get { return new HandIdentifier(this); }}
}
