/// <summary>
/// Reads a tween's start value from its target when the tween starts running.
/// </summary>
public delegate object FromGetter(HCActionTweenDelegate action, object target);
