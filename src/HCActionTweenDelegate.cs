using System;
using UnityEngine;

/// <summary>
/// Base of the tween actions: moves a value of valueType (float, Vector2 or Color) from its start to
/// its end over the duration along the easing curve, writing it to the target through the TweenOp
/// on every tick. A start or end given as a getter is read from the target when the run starts.
/// </summary>
public class HCActionTweenDelegate : HCAction<object>
{
    protected TweenOp op;
    protected Type valueType;
    protected object fromValue;
    protected object toValue;
    protected FromGetter fromGetter;
    protected ToGetter toGetter;
    protected HCEase easing;
    protected object from;
    protected object to;

    public HCActionTweenDelegate(string actionName, TweenOp op, Type valueType,
                                 object fromValue, object toValue,
                                 HCDuration duration, HCEase easing) : base(actionName, duration)
    {
        this.op = op;
        this.valueType = valueType;
        this.fromValue = fromValue;
        this.toValue = toValue;
        // Without an easing the tween is linear.
        this.easing = easing ?? HCEasing.Linear;
    }

    public HCActionTweenDelegate(string actionName, TweenOp op, Type valueType,
                                 FromGetter fromGetter, object toValue,
                                 HCDuration duration, HCEase easing) : this(actionName, op, valueType, (object)null, toValue, duration, easing)
    {
        this.fromGetter = fromGetter;
    }

    public HCActionTweenDelegate(string actionName, TweenOp op, Type valueType,
                                 FromGetter fromGetter, ToGetter toGetter,
                                 HCDuration duration, HCEase easing) : this(actionName, op, valueType, (object)null, (object)null, duration, easing)
    {
        this.fromGetter = fromGetter;
        this.toGetter = toGetter;
    }

    public override void Initialize(object target)
    {
        try
        {
            from = fromGetter != null ? fromGetter(this, target) : fromValue;
            to = toGetter != null ? toGetter(this, target) : toValue;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionTweenDelegate " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            from = null;
            to = null;
        }
    }

    /// <summary>
    /// Writes the eased value for the time gone; at or past timeNeeded that is the end value, and
    /// the tween finishes.
    /// </summary>
    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        try
        {
            float t = timeNeeded > 0f ? Mathf.Min(timeElapsed / timeNeeded, 1f) : 1f;
            op(target, Interpolate(easing(t)));
            return timeElapsed >= timeNeeded;
        }
        catch (Exception ex)
        {
            Log.InfoServer("Exception in HCActionTweenDelegate " + actionName + ". Msg: " + ex.Message + " at " + ex.StackTrace);
            // A failed tween, e.g. on a missing target, ends so a sequence is not held up.
            return true;
        }
    }

    protected object Interpolate(float e)
    {
        if (valueType == typeof(float))
        {
            float a = (float)from, b = (float)to;
            return a + (b - a) * e;
        }
        if (valueType == typeof(Vector2))
        {
            Vector2 a = (Vector2)from, b = (Vector2)to;
            return new Vector2(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e);
        }
        Color ca = (Color)from, cb = (Color)to;
        return new Color(ca.r + (cb.r - ca.r) * e, ca.g + (cb.g - ca.g) * e,
                         ca.b + (cb.b - ca.b) * e, ca.a + (cb.a - ca.a) * e);
    }
};
