/*
 * Tween action that resizes a RectTransform by driving its sizeDelta as a Vector2. getSize reads
 * the current sizeDelta as the start value when only an end size is given. The target must be a
 * Component on an object that has a RectTransform.
 */
using UnityEngine;

public class HCActionSize : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        RectTransform t = (o as Component).gameObject.GetComponent<RectTransform>();
        Vector2 p = (Vector2)v;
        // sizeDelta equals width and height only when the anchors meet at one point; with
        // stretched anchors it is the amount added to the anchored area.
        t.sizeDelta = p;
    };

    protected static FromGetter getSize = delegate(HCActionTweenDelegate a, object o)
    {
        RectTransform t = (o as Component).gameObject.GetComponent<RectTransform>();
        return t.sizeDelta;
    };


    public HCActionSize(string actionName,
                        Vector2 fromValue, Vector2 toValue,
                        HCDuration duration, HCEase easing) : base(actionName, tween, typeof(Vector2), fromValue, toValue, duration, easing)
    {
    }

    public HCActionSize(string actionName,
                        Vector2 toValue,
                        HCDuration duration, HCEase easing) : base(actionName, tween, typeof(Vector2), getSize, toValue, duration, easing)
    {

    }
};
