using System;
using UnityEngine;

/// <summary>
/// Builds its tree through the delegate when it starts running, not when it is made, so the tree
/// sees the table as it is at that moment; then runs that tree to its end. The duration is only the
/// estimate given for TimeNeeded.
/// </summary>
public class HCActionWrapper : HCAction<object>
{
    protected WrapperDelegate del;
    protected HCRunnable tree;

    public HCActionWrapper(string actionName, WrapperDelegate del, HCDuration duration) : base(actionName, duration)
    {
        this.del = del;
    }

    public override void Initialize(object target)
    {
        tree = null;
    }

    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        try
        {
            if (tree == null) tree = del();
            return tree.Tick();
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionWrapper " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            // A failing tree ends here, so the sequence around it is not held up.
            return true;
        }
    }
};
