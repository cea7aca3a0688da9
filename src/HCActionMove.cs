/*
 * Tween action that moves a Component's transform in its parent's space by driving a Vector2
 * localPosition. getPosition reads the current x and y as the start value when none is given. The
 * target must be a Component, because both delegates cast it to Component to reach its transform.
 */
using UnityEngine;

public class HCActionMove : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        Transform t = (o as Component).transform;
        Vector2 p = (Vector2)v;
        Vector3 z = t.localPosition;
        // Only x and y are tweened. z is read back from the current localPosition so the depth
        // stays unchanged.
        t.localPosition = new Vector3(p.x, p.y, z.z);
    };

    protected static FromGetter getPosition = delegate(HCActionTweenDelegate a, object o)
    {
        Transform t = (o as Component).transform;
        Vector3 p = t.localPosition;
        return new Vector2(p.x, p.y);
    };


    public HCActionMove(string actionName,
                        Vector2 fromValue, Vector2 toValue,
                        HCDuration duration, HCEase easing) : base(actionName, tween, typeof(Vector2), fromValue, toValue, duration, easing)
    {
    }

    public HCActionMove(string actionName,
                        Vector2 toValue,
                        HCDuration duration, HCEase easing) : base(actionName, tween, typeof(Vector2), getPosition, toValue, duration, easing)
    {

    }
};
