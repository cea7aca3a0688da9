/*
 * Action that ignores its target and writes its stored message through Log.Debug. Tick returns
 * true on every path, and any exception from logging is reported through Log.InfoServer.
 */
using System;
using UnityEngine;

public class HCActionDebug : HCAction<object>
{
    string msg = string.Empty;
    public HCActionDebug (string msg) : base("HCActionDebug") 
    {
        this.msg = msg;
    }


    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        try
        {
            Log.Debug(msg);
            return true;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionDebug " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            return true;
        }

    }
};
