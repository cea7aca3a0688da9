/*
 * Wraps a decision request in a game event whose single runnable step, when run, passes that
 * request to DecisionMgr.Show to present the decision.
 */
using UnityEngine;

public class GeGetDecision : GameEvent
{
    protected Player player;
    protected EvGetDecision decisionRqst;

    public GeGetDecision(Player player, EvGetDecision decisionRqst)
    {
        this.player = player;
        this.decisionRqst = decisionRqst;
    }

    public override HCRunnable GetRunnable()
    {
        return new HCActionDelegate("Show Decision Mgr", new ActionDelegate(() =>
        {
            DecisionMgr.Show(decisionRqst);
        })).runner;
    }
}
