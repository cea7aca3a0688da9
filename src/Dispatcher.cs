/*
 * Turns UI requests into screen changes. Most entry points first return at once while
 * SceneMgr.curtainUp is set, so a request made during another one is dropped. They then show the
 * curtain and start an Api coroutine on THS.i, whose Success and Failure handlers take the result
 * to the next screen. A few only queue a message form and make no server call.
 */
using UnityEngine;
using System;

using System.Linq;
using JsonFx.Json;
using B83.Unity.Attributes;

public class Dispatcher : Singleton<Dispatcher> {
    /// <summary>
    /// The curtain goes up before the message, so curtained calls that arrive later are ignored
    /// until something lowers it.
    /// </summary>
    public void CurtainedMsg(string text) {
        if (SceneMgr.curtainUp)
            return;

        SceneMgr.ShowCurtain();
        MessageForm.ShowSystemMessage(text);
    }

    public void CurtainedMsg(int code, string msgJson) {
        if (SceneMgr.curtainUp)
            return;

        SceneMgr.ShowCurtain();
        MessageForm.ShowMessageOfType(code, msgJson);
    }


    /// <summary>
    /// Overlay mode queues the main menu through AddMsg; otherwise it is shown directly with
    /// ShowMessageOfType.
    /// </summary>
    public void MainMenu(bool asOverlay=false)
    {
        // MainMenu checks the curtain but never raises it.
        if (SceneMgr.curtainUp)
            return;

        if (asOverlay)
            MessageForm.AddMsg((int)MessageType.mainMenu, "{}");
        else
            MessageForm.ShowMessageOfType((int)MessageType.mainMenu, "{}");
    }

    /// <summary>
    /// With ignoreCurtain true the call goes ahead even while the curtain is up; DispatcherFB's
    /// success handlers call Lobby(true) this way.
    /// </summary>
    public void Lobby(bool ignoreCurtain = false) {
        if (!ignoreCurtain && SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.Lobby(Success.showLobby(), Failure.msgAndRetryLobby));
    }

    public void LobbyOverlay(bool ignoreCurtain = false) {
        if (!ignoreCurtain && SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.Lobby(Success.showLobby(asOverlay: true), Failure.msgAndRetryLobby));
    }

    /// <summary>
    /// The four history methods make the same Api.MatchHistory call and differ only in the success
    /// handler that shows the result.
    /// </summary>
    public void EliminationHistory(string playerId) {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.MatchHistory(playerId, Success.showEliminationHistory, Failure.msgAndRetryLobby));
    }

    public void PracticeHistory(string playerId) {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.MatchHistory(playerId, Success.showPracticeHistory, Failure.msgAndRetryLobby));
    }

    public void DuplicateHistory(string playerId) {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.MatchHistory(playerId, Success.showDuplicateHistory, Failure.msgAndRetryLobby));
    }

    public void PrivateHistory(string playerId) {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.MatchHistory(playerId, Success.showPrivateHistory, Failure.msgAndRetryLobby));
    }

    public void Settings()
    {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.GetSettings(Success.showSettings, Failure.msgAndRetryLobby));
    }

    public void Account()
    {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.Account(Success.showAccount, Failure.msgAndRetryLobby));
    }

    /// <summary>
    /// Shows no curtain and makes no server call; it only queues the statuses form.
    /// </summary>
    public void Statuses()
    {
        if (SceneMgr.curtainUp) {
            return;
        }
        MessageForm.AddMsg((int)MessageType.statuses, "{}");
    }
	
    public void NewMatch()
    {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        // Api.UserState gets true here and false in StandaloneStore, and each passes a different
        // success handler.
        THS.i.StartCoroutine(Api.UserState(Prefs.userId, true, Success.userStateToMatchSelectorOrLobby(), Failure.msgAndRetryLobby));
    }

    public void StandaloneStore() {
        if (SceneMgr.curtainUp) {
            return;
        }
        // Payments must be initialized first; if they are not, a message is shown and the curtain
        // stays down.
        if (!THS.i.iapHandler.IsInitialized()) {
            MessageForm.ShowSystemMessage(User.userStrings.noPaymentsTryAgainMsgString);
        } else {
            SceneMgr.ShowCurtain();
            THS.i.StartCoroutine(Api.UserState(Prefs.userId, false, Success.userStateToStore(), Failure.msgAndRetryLobby));
        }
    }

    // just like new match, but we're simply resuming play.
    public void ResumeLastMatch() {
        if (SceneMgr.curtainUp) {
            return;
        }
        // NextHand returns early if the curtain is up, so it must be called before any
        // ShowCurtain; that is why only the else branch raises the curtain here.
        if (Table.i.fromInterstitial)
        {
            NextHand();
        } else {
            SceneMgr.ShowCurtain();
            Table.i.ClearAll();
            THS.instance.Resume();
        }
    }

    // like resume last match, but against a specific player.
    public void ResumeSpecificMatch(string playerId) {
        if (SceneMgr.curtainUp) {
            return;
        }
        // The interstitial shortcut applies only when the requested player matches the last real
        // hand; otherwise that player id is stored before Resume so play resumes against them.
        if (playerId == User.lastRealHandId.playerId && Table.i.fromInterstitial)
        {
            NextHand();
        } else {
            SceneMgr.ShowCurtain();
            Table.i.ClearAll();
            User.lastRealHandId.playerId = playerId;
            THS.instance.Resume();
        }
    }

    /// <summary>
    /// Has no curtain check and only queues a message.
    /// </summary>
    public void ExplainRecruit() {
        MessageForm.AddMsg(User.gs.recruitMsg, 4, User.gs.recruitTitle);
    }

    // view a hand from another table, maybe overlaid with commentary
    public void ReplayHandFromOutsideTable(string replayDirJson, bool commentate, bool hiddenCam) {
        if (SceneMgr.curtainUp) {
            return;
        }

        SceneMgr.ShowCurtain();
        var replayDir = JsonReader.Deserialize<ReplayDirector>(replayDirJson);
        replayDir.hiddenCamMode = hiddenCam;

        // Prefers rightId and falls back to leftId when rightId is null.
        var id = replayDir.rightId == null ? replayDir.leftId : replayDir.rightId;

        // The commentate flag is sent as 1 or 0.
        THS.i.StartCoroutine(Api.ReplayHand(id, (commentate ? 1 : 0), Success.replayFromOutsideTable(replayDir), Failure.msgAndRetryLobby));
    }

    public void ReplayHandFromOutsideTable(ReplayId replayId, ReplayDirector dir) {
        if (SceneMgr.curtainUp) {
            return;
        }

        SceneMgr.ShowCurtain();
        var id = dir.rightId == null ? dir.leftId : dir.rightId;
        // Unlike the JSON overload, a failure here goes to failSilently instead of
        // msgAndRetryLobby.
        THS.i.StartCoroutine(Api.ReplayHand(id, (dir.commentate ? 1 : 0), Success.replayFromOutsideTable(dir), Failure.failSilently));
    }

    public void ReplayHandFromInsideTable(ReplayId replayId, ReplayDirector dir) {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        // The inside-table replay uses the given replayId instead of an id taken from the
        // director.
        THS.i.StartCoroutine(Api.ReplayHand(replayId, (dir.commentate ? 1 : 0), Success.replayFromInsideTable(dir), Failure.failSilently));
    }

    public void StartSeries(bool ignoreCurtain = false) {
        if (!ignoreCurtain && SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        Table.i.ClearAll();
        // StartSeries and NextHand both hand the result to timelineToCasino; NextHand also sends
        // the last cycleTime.
        THS.i.StartCoroutine(Api.StartSeries(User.lastRealHandId.playerId, Success.timelineToCasino, Failure.pathsAfterGetHandAttempt));
    }

    public void NextHand() {
        if (SceneMgr.curtainUp) {
            return;
        }
        SceneMgr.ShowCurtain();
        THS.i.StartCoroutine(Api.NextHand(User.lastRealHandId.playerId, User.lastRealHandId.cycleTime, Success.timelineToCasino, Failure.pathsAfterGetHandAttempt));
    }

    /// <summary>
    /// Registers the congratulation on the server without raising the curtain; success does
    /// nothing.
    /// </summary>
    public void Congratulate(string msg, string userId, int supportForTeamId, string msgId) {
        if (SceneMgr.curtainUp) {
            return;
        }
        // call api to register congrats.
        THS.i.StartCoroutine(Api.Congratulate(userId, supportForTeamId, msg, msgId, Success.noAction, Failure.failSilently));
    }

    public void OverlayTextMessage(string msg, string title="") {
        // An empty msg is ignored; a null msg passes this check.
        if (SceneMgr.curtainUp || msg == string.Empty)
            return;

        // Doubled braces print literal braces, so msg "Hi" with the default title gives
        // {"msg":"Hi", "title":""}.
        MessageForm.ShowMessageOfType((int)MessageType.basic, String.Format("{{\"msg\":\"{0}\", \"title\":\"{1}\"}}", msg, title));
    }
}
