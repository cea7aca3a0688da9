/*
 * Holds up to two replay identifiers, a left and a right, and requests a replay of either one. The
 * read-only accessors such as playerId and cycleNum take the left identifier's value when it
 * exists, then the right's, then a fixed default. ReplayLeft and ReplayRight record the chosen
 * side and the active flag before starting the request as a coroutine. toJson serializes the whole
 * director with JsonFx.
 */
using System;
using UnityEngine;
using JsonFx.Json;
using UnityEngine.SceneManagement;

public class ReplayDirector
{
    public ReplayDirector()
    {
    }

    public ReplayDirector(ReplayId leftId, ReplayId rightId, bool active)
    {
        this.leftId = leftId;
        this.rightId = rightId;
        // onLeft starts true only when there is no right identifier, so with both identifiers
        // present the right side is selected first.
        onLeft = rightId != null ? false : true;
        this.active = active;
    }

    public ReplayId leftId { get; protected set; }
    public ReplayId rightId { get; protected set; }
    public bool onLeft { get; set; }
    public bool active { get; protected set; }
    public bool commentate { get; set; }
    public bool hiddenCamMode { get; set; }
    public bool recordingMode { get; set; }
    public bool hasLeft { get { return leftId != null; } }
    public bool hasRight { get { return rightId != null; } }
    public bool comparative { get { return hasLeft && hasRight; } }

    /// <summary>
    /// True when either identifier is missing, including when both are, so solo is always the
    /// opposite of comparative.
    /// </summary>
    public bool solo
    {
        get { return leftId == null || rightId == null; }
    }

    public string playerId
    {
        get
        {
            // Prefers left. For example, with only a right identifier this returns
            // rightId.playerId, and with neither it returns an empty string.
            return hasLeft ? leftId.playerId :
                   hasRight ? rightId.playerId :
                   String.Empty;
        }
    }

    public string seriesId
    {
        get
        {
            return hasLeft ? leftId.seriesId :
                   hasRight ? rightId.seriesId :
                   String.Empty;
        }
    }

    public int cycleNum
    {
        // Falls back to -1 when neither identifier exists; teamId does the same.
        get
        {
            return hasLeft ? leftId.cycleNum :
                   hasRight ? rightId.cycleNum :
                   -1;
        }
    }

    public int teamId
    {
        get
        {
            return hasLeft ? leftId.teamId :
                   hasRight ? rightId.teamId :
                   -1;
        }
    }

    public int net
    {
        get
        {
            return hasLeft ? leftId.net :
                   hasRight ? rightId.net :
                   0;
        }
    }

    public News forNewsItem
    {
        get
        {
            return hasLeft ? leftId.forNewsItem :
                   hasRight ? rightId.forNewsItem :
                   null;
        }
    }

    public string inMsgId
    {
        get
        {
            return hasLeft ? leftId.inMsgId :
                   hasRight ? rightId.inMsgId :
                   String.Empty;
        }
    }

    /// <summary>
    /// Does nothing without a left identifier. Otherwise it marks the left side as current and
    /// active before the request starts, and passes this director to the success handler.
    /// </summary>
    public void ReplayLeft()
    {
        if ( leftId != null )
        {
            onLeft = true;
            active = true;
            // The commentate flag is sent as 1 or 0.
            int commentaryNum = commentate ? 1 : 0;
            THS.i.StartCoroutine(Api.ReplayHand(leftId, commentaryNum, Success.replayFromInsideTable(this),
                                                Failure.failSilently));
        }
    }

    public void ReplayRight()
    {
        if ( rightId != null )
        {
            onLeft = false;
            active = true;
            int commentaryNum = commentate ? 1 : 0;
            THS.i.StartCoroutine(Api.ReplayHand(rightId, commentaryNum, Success.replayFromInsideTable(this),
                                                Failure.failSilently));
        }
    }

    public string toJson()
    {
        return JsonWriter.Serialize(this);
    }
}
