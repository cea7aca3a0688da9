/// <summary>
/// Works out a tween's end value from its target when the tween starts running.
/// </summary>
public delegate object ToGetter(HCActionTweenDelegate action, object target);
