/*
 * Describes one replayable hand: player, series, cycle, team and net result, plus an optional news
 * item or message ID. Values are set through the constructor and are writable only within the
 * class or its subclasses. toJson serializes the object with JsonFx.
 */
using UnityEngine;
using JsonFx.Json;

public class ReplayId
{
    public ReplayId()
    {
    }

    /// <summary>
    /// forNewsItem and inMsgId are null when omitted.
    /// </summary>
    public ReplayId(string playerId, string seriesId, int cycleNum, string fbId, int teamId, int net,
                    News forNewsItem = null, string inMsgId = null)
    {
        this.playerId = playerId;
        this.seriesId = seriesId;
        this.cycleNum = cycleNum;
        this.fbId = fbId;
        this.teamId = teamId;
        this.net = net;
        this.forNewsItem = forNewsItem;
        this.inMsgId = inMsgId;
    }
    
    public string playerId { get; protected set; }
    public string seriesId { get; protected set; }
    public int cycleNum { get; protected set; }
    public string fbId { get; protected set; }
    public int teamId { get; protected set; }
    public int net { get; protected set; }
    public News forNewsItem { get; protected set; }
    public string inMsgId { get; protected set; }

    public string toJson()
    {
        return JsonWriter.Serialize(this);
    }
}
