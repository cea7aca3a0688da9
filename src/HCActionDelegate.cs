using System;
using UnityEngine;

/// <summary>
/// Call a delegate immediately with no duration/timing activation
/// makes it convenient to add callback/actions directly into a sequence
/// </summary>
public class HCActionDelegate : HCAction<object>
{
    protected ActionDelegate del;

    public HCActionDelegate(string actionName, ActionDelegate del, HCDuration duration) : base(actionName, duration) 
    {
        this.del = del;
    }

    public HCActionDelegate(string actionName, ActionDelegate del) : this(actionName, del, Constants.noDuration) 
    {

    }

    /// <summary>
    /// Calls the delegate on every tick until timeElapsed reaches timeNeeded, so a timed delegate
    /// may run many times.
    /// </summary>
    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        try
        {
            del();
            return timeElapsed >= timeNeeded;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionDelegate " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            // An exception, including a null delegate, is logged and ends the action.
            return true;
        }

    }
};
