/*
 * Action that destroys its target with UnityEngine.Object.Destroy when the target is a Unity
 * object. Any other target, null included, is left alone. Tick returns true in every case, so the
 * action never waits.
 */
using System;
using UnityEngine;

/// <summary>
/// This will make the target destroyed.
/// </summary>
public class HCActionDestroy : HCAction<object>
{
    public HCActionDestroy() : base("HCActionDestroy") { }

    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        try
        {
            if(target is UnityEngine.Object)
                UnityEngine.Object.Destroy(target as UnityEngine.Object);
            return true;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionDestroy " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            return true;
        }

    }
};
