using UnityEngine;

/// <summary>
/// Offers the user the decision the timeline asks for: the bet type panel (check/bet or
/// call/fold/raise), then for a bet or raise the bet amount panel. The choice is played at the
/// table and sent to the server through Table.SubmitDecision.
/// </summary>
public static class DecisionMgr
{
    static BetTypePanel typePanel;
    static BetAmountPanel amountPanel;

    public static EvGetDecision rqst { get; private set; }

    /// <summary>
    /// Whether the reactions to beginning a bet and to setting its amount were shown; sent with
    /// the decision.
    /// </summary>
    public static bool bbShown { get { return rqst != null && rqst.bbReactionShown; } }
    public static bool saShown { get { return rqst != null && rqst.saReactionShown; } }

    public static void Show(EvGetDecision decisionRqst)
    {
        Remove();
        rqst = decisionRqst;
        ShowTypePanel();
    }

    /// <summary>
    /// Shows the panels again when the table comes back into view.
    /// </summary>
    public static void Show()
    {
        SetPanelsActive(true);
    }

    public static void Hide()
    {
        SetPanelsActive(false);
    }

    public static void Remove()
    {
        if (typePanel != null) Object.Destroy(typePanel.gameObject);
        if (amountPanel != null) Object.Destroy(amountPanel.gameObject);
        typePanel = null;
        amountPanel = null;
    }

    /// <summary>
    /// Back from the bet amount panel to the choice of bet type.
    /// </summary>
    public static void Restore()
    {
        Remove();
        ShowTypePanel();
    }

    public static void ShowBetForm()
    {
        ShowAmountPanel(true);
    }

    public static void ShowRaiseForm()
    {
        ShowAmountPanel(false);
    }

    public static void DoBet(int amt)
    {
        Decide(new Decision("bet", amt, 0));
    }

    public static void DoRaise(int callAmt, int raiseAmt)
    {
        Decide(new Decision("raise", callAmt, raiseAmt));
    }

    public static void DoCall()
    {
        Decide(new Decision("call", Mathf.Min(rqst.need.amt, Table.i.userPlayer.stack), 0));
    }

    public static void DoCheck()
    {
        Decide(new Decision("check", 0, 0));
    }

    public static void DoFold()
    {
        Decide(new Decision("fold", 0, 0));
    }

    static void SetPanelsActive(bool active)
    {
        if (typePanel != null) typePanel.gameObject.SetActive(active);
        if (amountPanel != null) amountPanel.gameObject.SetActive(active);
    }

    /// <summary>
    /// With nothing owed the user may check or bet; otherwise call, fold and, when more than the
    /// call may be put in, raise.
    /// </summary>
    static void ShowTypePanel()
    {
        typePanel = UIPrefabs.Make<BetTypePanel>("betTypePanel", Table.i.frame.gameObject);
        typePanel.checkBetMode = rqst.need.amt <= 0;
        typePanel.callFoldRaiseMode = !typePanel.checkBetMode;
        typePanel.canRaise = rqst.maxVoluntary > 0;
    }

    static void ShowAmountPanel(bool bet)
    {
        Remove();
        amountPanel = UIPrefabs.Make<BetAmountPanel>("betAmountPanel", Table.i.frame.gameObject);
        amountPanel.betMode = bet;
        amountPanel.raiseMode = !bet;
    }

    /// <summary>
    /// The user's action plays at the table first; then the decision goes to the server, whose
    /// reply is the timeline that follows it.
    /// </summary>
    static void Decide(Decision d)
    {
        Remove();
        HCRunSerial tree = new HCRunSerial("User Decision Serial Tree");
        foreach (GameEvent ge in d.ConstructGameEvents())
            tree.FollowedBy(ge.GetRunnable());
        tree.FollowedBy(new HCActionDelegate("Submit Decision", () => { Table.i.SubmitDecision(d); }).runner);
        Table.i.ex.Add(tree);
        Table.i.ex.Run();
    }
}
