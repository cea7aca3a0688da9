// How the game reads the server's replies and its own JSON: the form builder for each message id,
// "__type" hints building subclasses, timeline event tags, the replay director's round trip, and which
// hands count as new.
using System;
using JsonFx.Json;
using Xunit;

namespace Rules;

public class ReplyReadingTests
{
    /// <summary>
    /// A fresh scene per test keeps the builders from seeing User or config state left by another
    /// test.
    /// </summary>
    public ReplyReadingTests() { GameScene.Reset(); }

    [Theory]
    [InlineData(1, typeof(MsgBasic))]
    [InlineData(2, typeof(MsgLogin))]
    [InlineData(3, typeof(MsgLobby))]
    [InlineData(4, typeof(MsgStore))]
    [InlineData(5, typeof(MsgMatchSelector))]
    [InlineData(6, typeof(MsgPrizeCalculator))]
    [InlineData(7, typeof(MsgMatchConfirmation))]
    [InlineData(8, typeof(MsgMenu))]
    [InlineData(9, typeof(MsgSettings))]
    [InlineData(10, typeof(MsgAccount))]
    [InlineData(11, typeof(MsgInterstitial))]
    [InlineData(12, typeof(MsgSeries))]
    [InlineData(13, typeof(MsgEliminationHistory))]
    [InlineData(14, typeof(MsgDuplicateHistory))]
    [InlineData(15, typeof(MsgPracticeHistory))]
    [InlineData(16, typeof(MsgPrivateHistory))]
    [InlineData(28, typeof(MsgStatuses))]
    public void EachMessageIdGetsItsFormBuilder(int id, Type builder)
    {
        // GetBuilder reads the id and hands the JSON to the matching form class. Ids 17 to 27 are
        // not covered here.
        Assert.IsType(builder, MessageForm.GetBuilder((MessageType)id, "{}"));
    }

    [Fact]
    public void MessageIdWithoutAFormIsRefused()
    {
        // An id that the builder has no form for throws an ArgumentException rather than returning
        // null.
        Assert.Throws<ArgumentException>(() => MessageForm.GetBuilder(MessageType.fileEditor, "{}"));
    }

    [Fact]
    public void LobbyListingsAreBuiltAsTheHintedSnapshots()
    {
        // The "__type" field picks which subclass each list element becomes. An element without
        // the hint would not come back as a snapshot subclass.
        var lobby = (MsgLobby)MessageForm.GetBuilder(MessageType.lobby,
            "{\"generalMessage\": \"hi\", \"openMatches\": [{\"__type\": \"EliminationSnapshot\", \"price\": 500," +
            " \"player\": {\"id\": \"p1\"}, \"series\": {\"id\": \"s1\"}}]," +
            " \"pastMatches\": [{\"__type\": \"DuplicateSnapshot\", \"prizePool\": 900}], \"invites\": []}");
        var open = Assert.IsType<EliminationSnapshot>(lobby.openMatches[0]);
        Assert.Equal(500, open.price);
        // The nested player and series objects are reduced to their ids, so the snapshot exposes
        // playerId and seriesId directly.
        Assert.Equal("p1", open.playerId);
        Assert.Equal("s1", open.seriesId);
        Assert.Equal(900, Assert.IsType<DuplicateSnapshot>(lobby.pastMatches[0]).prizePool);
        Assert.Empty(lobby.invites);
    }

    [Fact]
    public void InterstitialMessagesAreBuiltAsTheHintedClasses()
    {
        // The msgs arrays are typed as object, so only the "__type" hint decides each item's
        // class. The nested matchType is read as a full MatchType, which is why its minBet can be
        // checked.
        var inter = (MsgInterstitial)MessageForm.GetBuilder(MessageType.interstitial,
            "{\"seriesPlayer\": {\"id\": \"p9\"}, \"sets\": [{\"title\": \"Welcome\", \"chunks\": [{\"msgs\": [" +
            "{\"__type\": \"InterMatchWelcome\", \"id\": 1, \"price\": 100, \"matchType\": {\"id\": 4, \"minBet\": 50}}," +
            "{\"__type\": \"InterChipStatus\", \"id\": 2}]}]}]}");
        Assert.Equal("p9", inter.seriesPlayer.id);
        object[] msgs = inter.sets[0].chunks[0].msgs;
        var welcome = Assert.IsType<InterMatchWelcome>(msgs[0]);
        Assert.Equal(100, welcome.price);
        Assert.Equal(50, welcome.matchType.minBet);
        Assert.Equal(2, Assert.IsType<InterChipStatus>(msgs[1]).Id());
    }

    [Theory]
    [InlineData("rb", typeof(EvRebuys))]
    [InlineData("mb", typeof(EvMakeBet))]
    [InlineData("gb", typeof(EvGetDecision))]
    [InlineData("crs", typeof(EvCycleResultSetup))]
    [InlineData("cr", typeof(EvCycleResult))]
    [InlineData("dc", typeof(EvDealCards))]
    [InlineData("an", typeof(EvAnimate))]
    [InlineData("ra", typeof(EvResetAnimations))]
    [InlineData("em", typeof(EvEmote))]
    [InlineData("nl", typeof(EvNull))]
    [InlineData("xx", null)]
    public void TimelineEventTagPicksItsBody(string tag, Type body)
    {
        // The short tag in i picks the body class, and b is parsed into it. An unknown tag such as
        // "xx" returns null, with no exception thrown.
        CellEventBody b = new CellEvent { i = tag, b = "{}" }.getEventBody();
        if (body == null) Assert.Null(b); else Assert.IsType(body, b);
    }

    [Fact]
    public void ReplayDirectorSurvivesItsJsonRoundTrip()
    {
        // The later arguments are a cycle number (3), a team id (2 or 5) and a net amount (-40 or
        // 120). The right id also carries an inMsgId, "m7".
        var left = new ReplayId("pL", "s1", 3, "fbL", 2, -40);
        var right = new ReplayId("pR", "s1", 3, "fbR", 5, 120, null, "m7");
        var dir = new ReplayDirector(left, right, true) { commentate = true };
        // After the round trip, the flags, both ids and their fields all match. playerId is read
        // from the left id, and onLeft comes back false for this director built with a right id.
        var back = JsonReader.Deserialize<ReplayDirector>(dir.toJson());
        Assert.True(back.comparative);
        Assert.False(back.onLeft);
        Assert.True(back.active);
        Assert.True(back.commentate);
        Assert.Equal("pR", back.rightId.playerId);
        Assert.Equal("m7", back.rightId.inMsgId);
        Assert.Equal(3, back.rightId.cycleNum);
        Assert.Equal(-40, back.leftId.net);
        Assert.Equal("pL", back.playerId);

        // Passing a null right id makes the director solo and on the left, and it keeps no right
        // id.
        var solo = JsonReader.Deserialize<ReplayDirector>(new ReplayDirector(left, null, false).toJson());
        Assert.True(solo.solo);
        Assert.True(solo.onLeft);
        Assert.Null(solo.rightId);
        Assert.Equal(5, JsonReader.Deserialize<ReplayId>(right.toJson()).teamId);
    }

    [Theory]
    [InlineData("p1", "s1", "t1", false, false)]
    [InlineData("p1", "s1", "t2", false, true)]
    [InlineData("p1", "s2", "t1", true, true)]
    [InlineData("p2", "s1", "t1", true, true)]
    public void HandsDifferBySeriesAndCycle(string player, string series, string time, bool diffSeries, bool diffCycle)
    {
        // The copy constructor starts next from shown, and then the test overwrites all three
        // fields with the case's values.
        var shown = new HandIdentifier(false) { playerId = "p1", seriesId = "s1", cycleTime = "t1" };
        var next = new HandIdentifier(shown) { playerId = player, seriesId = series, cycleTime = time };
        // A different player or series counts as a different series, and as a different cycle too.
        // Only a changed cycleTime on the same player and series gives a new cycle within the same
        // series.
        Assert.Equal(diffSeries, shown.DifferentSeries(next));
        Assert.Equal(diffCycle, shown.DifferentCycle(next));
        // An identifier with no fields set always differs in cycle from one that has a hand.
        Assert.True(new HandIdentifier(false).DifferentCycle(shown));
    }
}
