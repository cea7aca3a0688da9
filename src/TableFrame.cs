using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The table's mode (live play, camplay, or a replay with its kind) and the panels around the
/// table: the hand's information, the next-hand and close buttons, the commentary and the chatter.
/// The mode is taken from Table.foreignReplayDir and camplay each time a timeline is played.
/// </summary>
public class TableFrame : MonoBehaviour
{
    public TextMeshProUGUI infoText;
    public Button nextHandButton;
    public Button closeButton;
    public GameObject commentaryPanel;
    public TextMeshProUGUI commentarySpeaker;
    public TextMeshProUGUI commentaryText;
    public string[] commentatorNames;
    public GameObject chatterPanel;
    public TextMeshProUGUI chatterTitle;
    public TextMeshProUGUI chatterMsg;
    public TextMeshProUGUI chatterSignature;

    /// <summary>
    /// Set by the reply handlers before the timeline plays: a replay of the series for the show case.
    /// </summary>
    public bool camplay;

    public bool isAnyReplay { get; protected set; }
    public bool isMatchHistoryReplay { get; protected set; }
    public bool isNews { get; protected set; }
    public bool showCommentary { get; protected set; }
    public bool hiddenCamMode { get; protected set; }
    public bool isFromOtherGame { get; protected set; }
    public bool isCloseable { get; protected set; }
    public bool isFastForwardable { get; protected set; }

    public void Init()
    {
        SetTableType();
        nextHandButton.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        HideCommentaryPanel();
        chatterPanel.SetActive(false);
        infoText.text = string.Empty;
    }

    /// <summary>
    /// A replay is any hand played for a replay director: from a history (no commentary), with
    /// commentary, or from the news (which also use the hidden camera).
    /// </summary>
    public void SetTableType()
    {
        ReplayDirector rd = Table.foreignReplayDir;
        isAnyReplay = rd != null;
        isNews = isAnyReplay && rd.forNewsItem != null;
        showCommentary = isAnyReplay && rd.commentate;
        hiddenCamMode = isAnyReplay && rd.hiddenCamMode;
        isMatchHistoryReplay = isAnyReplay && !isNews && !showCommentary;
        isFromOtherGame = isAnyReplay && rd.playerId != User.lastRealHandId.playerId;
        isCloseable = isAnyReplay;
        isFastForwardable = isAnyReplay || camplay;
    }

    public void BeginNewCycle(TimelineResult tr)
    {
        nextHandButton.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        nextHandButton.interactable = true;
        closeButton.interactable = true;
        HideCommentaryPanel();
        chatterPanel.SetActive(false);
    }

    public void UpdatePanels(TimelineResult tr)
    {
        HoldemCycle c = tr.cycle;
        infoText.text = (isAnyReplay ? "Replay\n" : string.Empty)
            + "Blinds " + Utils.Romanize(c.currSmallBlind) + "/" + Utils.Romanize(c.currBigBlind)
            + (c.lastHand ? "\nLast Hand" : string.Empty);
        closeButton.gameObject.SetActive(isCloseable);
    }

    public string PotPrefix(TimelineResult tr)
    {
        return "Hand " + (tr.cycle.cycleNum + 1) + " of " + tr.cycle.series.totCyclesToPlay;
    }

    /// <summary>
    /// The user has nothing left to decide in this hand: any decision request ("gb") is dropped
    /// from the timeline, so none is offered. Outside replays the user may go on to the next hand
    /// while the rest plays out.
    /// </summary>
    public void UserIsDone(TimelineResult tr)
    {
        foreach (TimeCell tc in tr.timeline.cells)
            tc.e = tc.e.Where(e => e.i != "gb").ToArray();
        if (!isAnyReplay)
            nextHandButton.gameObject.SetActive(true);
    }

    public void HandIsDone()
    {
        if (isCloseable)
            closeButton.gameObject.SetActive(true);
    }

    public void PayoutsAreOver()
    {
        HideCommentaryPanel();
    }

    /// <summary>
    /// Stops the buttons from being pressed again while the table moves on.
    /// </summary>
    public void FreezeControls()
    {
        nextHandButton.interactable = false;
        closeButton.interactable = false;
    }

    /// <summary>
    /// The close button: a replay opened over another screen returns to it; one played inside
    /// the table returns to the user's match.
    /// </summary>
    public void Close()
    {
        FreezeControls();
        if (SceneMgr.CurrentDepth() > 1)
            SceneMgr.RemoveOverlay();
        else
            Singleton<Dispatcher>.i.ResumeLastMatch();
    }

    public void ShowChatter(string title, string msg, string signature)
    {
        chatterTitle.text = title;
        chatterMsg.text = msg;
        chatterSignature.text = signature;
        chatterPanel.SetActive(true);
    }

    /// <summary>
    /// Speakers are numbered from 1.
    /// </summary>
    public void ShowCommentary(int speaker, string text)
    {
        commentarySpeaker.text = speaker > 0 && speaker <= commentatorNames.Length ? commentatorNames[speaker - 1] : string.Empty;
        commentaryText.text = text;
        commentaryPanel.SetActive(true);
    }

    public void ClearCommentary()
    {
        commentarySpeaker.text = string.Empty;
        commentaryText.text = string.Empty;
    }

    public void HideCommentaryPanel()
    {
        ClearCommentary();
        commentaryPanel.SetActive(false);
    }
}
