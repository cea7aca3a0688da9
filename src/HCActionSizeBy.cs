/*
 * Tween action that grows or shrinks a RectTransform by a relative Vector2. getFromSize reads the
 * current sizeDelta as the start, and getToSize adds the stored delta to it for the end.
 */
using UnityEngine;

public class HCActionSizeBy : HCActionTweenDelegate
{
    protected Vector2 delta;

    protected static TweenOp tween = delegate(object o, object v)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        Vector2 p = (Vector2)v;
        rt.sizeDelta = p;
    };

    protected static FromGetter getFromSize = delegate(HCActionTweenDelegate a, object o)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        return rt.sizeDelta;
    };

    protected static ToGetter getToSize = delegate(HCActionTweenDelegate a, object o)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        // For example, a 100 by 50 rect with a delta of (20, -10) is tweened to 120 by 40.
        Vector2 p = rt.sizeDelta + ((HCActionSizeBy)a).delta;
        return p;
    };



    public HCActionSizeBy(string actionName,
                            Vector2 delta,
                            HCDuration duration, HCEase easing) : base(actionName, tween, typeof(Vector2), getFromSize, getToSize, duration, easing)

    {
        this.delta = delta;
    }
};
