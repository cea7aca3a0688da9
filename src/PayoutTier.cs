/*
 * JSON model of one payout rule: gold per finishing place for a player-count range.
 */
using JsonFx.Json;

using com.ralvirex.holdemcombat;

// Json
public class PayoutTier {
	public int    minPlayers      { get; set; }
	public int    maxPlayers      { get; set; }

	public int[]  goldByPlace     { get; set; }
	public int    totalGold       { get; set; }
	public string desc            { get; set; }
}
