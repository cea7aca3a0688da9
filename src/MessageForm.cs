using System;
using UnityEngine;
using JsonFx.Json;

/// <summary>
/// The behaviour of one message window, and the static entry points that build a form from its
/// message id and JSON and put its window on SceneMgr's overlay stack.
/// </summary>
public class MessageForm : MonoBehaviour {
    public Window window;
    /// <summary>
    /// Set by the builder's Configure; null when the form has no back action.
    /// </summary>
    public Action backHandler;
    /// <summary>
    /// Runs after DoOkay has closed the form; given to ShowMessageForm.
    /// </summary>
    protected AfterMsg after;

    #region showing
    /// <summary>
    /// The JSON fills the builder's public members; "__type" hints make the right subclasses for
    /// members declared as a base class or object (interstitials, lobby listings).
    /// </summary>
    public static MessageFormBuilder GetBuilder(MessageType type, string json) {
        JsonReaderSettings jrSettings = new JsonReaderSettings();
        jrSettings.TypeHintName = "__type";
        JsonReader jr = new JsonReader(json, jrSettings);
        switch (type) {
            case MessageType.basic: return jr.Deserialize<MsgBasic>();
            case MessageType.login: return jr.Deserialize<MsgLogin>();
            case MessageType.store: return jr.Deserialize<MsgStore>();
            case MessageType.mainMenu: return jr.Deserialize<MsgMenu>();
            case MessageType.statuses: return jr.Deserialize<MsgStatuses>();
            case MessageType.lobby: return jr.Deserialize<MsgLobby>();
            case MessageType.settings: return jr.Deserialize<MsgSettings>();
            case MessageType.account: return jr.Deserialize<MsgAccount>();
            case MessageType.interstitial: return jr.Deserialize<MsgInterstitial>();
            case MessageType.interstitialSeries: return jr.Deserialize<MsgSeries>();
            case MessageType.matchSelector: return jr.Deserialize<MsgMatchSelector>();
            case MessageType.newMatchSelectPrice: return jr.Deserialize<MsgPrizeCalculator>();
            case MessageType.newAgentSelect: return jr.Deserialize<MsgMatchConfirmation>();
            case MessageType.eliminationHistory: return jr.Deserialize<MsgEliminationHistory>();
            case MessageType.practiceMatchHistory: return jr.Deserialize<MsgPracticeHistory>();
            case MessageType.duplicateHistory: return jr.Deserialize<MsgDuplicateHistory>();
            case MessageType.privateMatchHistory: return jr.Deserialize<MsgPrivateHistory>();
        }
        throw new ArgumentException("No message form for message type " + type);
    }

    /// <summary>
    /// An overlay goes on top of the current screen, which comes back when it closes; otherwise the
    /// whole stack is cleared and the form becomes the only screen.
    /// </summary>
    public static void ShowMessageForm(MessageForm form, AfterMsg after, bool asOverlay) {
        form.after = after;
        if (asOverlay) SceneMgr.AddOverlay(form.window);
        else SceneMgr.ResetAndShowOverlay(form.window);
    }

    /// <summary>
    /// Unless asked for an overlay, the form replaces every screen (see Dispatcher.MainMenu).
    /// </summary>
    public static void ShowMessageOfType(int type, string json, AfterMsg after = null, bool asOverlay = false) {
        ShowMessageForm(GetBuilder((MessageType)type, json).MakeMessageForm(), after, asOverlay);
    }

    public static void AddMsg(int type, string json) {
        ShowMessageOfType(type, json, null, true);
    }

    public static void ReplaceMsg(int type, string json) {
        ShowMessageOfType(type, json, null, false);
    }

    /// <summary>
    /// A text message over the current screen. priority picks MsgBasic's extra button (1 feedback,
    /// 2 rating, 4 recruit, 5 social login) and customId is its title.
    /// </summary>
    public static void AddMsg(string text, int priority, string customId) {
        ShowSystemMessage(text, null, true, priority, customId);
    }

    /// <summary>
    /// An empty title shows as "System Message"; after runs once the message is okayed.
    /// </summary>
    public static void ShowSystemMessage(string msg, AfterMsg after = null, bool asOverlay = true, int action = 0, string title = "") {
        MsgBasic bldr = new MsgBasic();
        bldr.msg = msg;
        bldr.title = title;
        bldr.action = action;
        ShowMessageForm(bldr.MakeMessageForm(), after, asOverlay);
    }
    #endregion showing

    #region form
    /// <summary>
    /// Called by the builder once every row and button is in place.
    /// </summary>
    public virtual void Configure() { }

    public virtual bool CanRemove() {
        return backHandler != null;
    }

    /// <summary>
    /// The window turns itself on and off around these; forms override them to refresh their
    /// controls.
    /// </summary>
    public virtual void BecomeVisible(int depth) { }

    public virtual void BecomeInvisible() { }

    /// <summary>
    /// Closes the form (the top of the stack) and then runs after, so a form that after shows
    /// stays on top.
    /// </summary>
    public virtual void DoOkay() {
        SceneMgr.RemoveOverlay();
        if (after != null) after();
    }

    public virtual void DoCancel() {
        SceneMgr.RemoveOverlay();
    }

    /// <summary>
    /// The device's back key runs the back action of the form on screen, when it has one. Forms
    /// that need a frame tick (MsgStoreForm) override this and call it.
    /// </summary>
    protected virtual void Update() {
        if (backHandler != null && Input.GetKeyDown(KeyCode.Escape)) backHandler();
    }
    #endregion form
}
