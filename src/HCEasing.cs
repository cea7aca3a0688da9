using System;

/// <summary>
/// The standard easing curves used by the tween actions.
/// </summary>
public static class HCEasing
{
    public static readonly HCEase Linear = delegate(float t) { return t; };

    // Starts fast and slows to a stop: 1 - (1 - t)^2.
    public static readonly HCEase QuadOut = delegate(float t) { return t * (2f - t); };

    // Starts slowly and speeds up along a quarter circle: 1 - sqrt(1 - t^2).
    public static readonly HCEase CircIn = delegate(float t) { return 1f - (float)Math.Sqrt(1f - t * t); };
};
