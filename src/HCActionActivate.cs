/*
 * Action that makes a GameObject active. Tick calls Initialize, activates the target if it is not
 * null, and returns true on every path, so it also finishes when the target is null or when an
 * exception is logged.
 */
using System;
using UnityEngine;

public class HCActionActivate : HCAction<GameObject>
{
    public HCActionActivate() : base("Activate") { }

    public override bool Tick(GameObject target, float timeElapsed, float timeNeeded)
    {
        try
        {
            this.Initialize(target);
            if (target != null)
            {
                target.SetActive(true);
            }
            return true;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionActivate " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            return true;
        }

    }
};
