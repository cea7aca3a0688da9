/// <summary>
/// Writes a tween's current value (boxed) onto its target.
/// </summary>
public delegate void TweenOp(object target, object value);
