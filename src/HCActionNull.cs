using System;
using UnityEngine;

/// <summary>
/// An HCAction that returns immediately and does nothing.
/// </summary>
public class HCActionNull : HCAction<object>
{
    /// <summary>
    /// Finishes on its first tick and changes nothing.
    /// </summary>
    public HCActionNull() : base("Null Action") { }

    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        return true;
    }
};
