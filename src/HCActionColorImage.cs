/*
 * Tween action that drives a UI Image's color through HCActionTweenDelegate. The tween delegate
 * writes each interpolated Color onto the image, and getColor reads the image's current color to
 * use as a start value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HCActionColorImage : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        Image image = o as Image;
        Color c = (Color)v;
        image.color = new Color(c.r, c.g, c.b, c.a);
    };

    protected static FromGetter getColor = delegate(HCActionTweenDelegate a, object o)
    {
        Image image = o as Image;
        return image.color;
    };


    public HCActionColorImage(string actionName,
                              Color fromValue, Color toValue,
                              HCDuration duration, HCEase easing) : base(actionName, tween, typeof(Color), fromValue, toValue, duration, easing)
    {
    }

    /// <summary>
    /// This constructor takes only the end color; the start comes from the image through getColor,
    /// and easing may be left null.
    /// </summary>
    public HCActionColorImage(string actionName,
                              Color toValue,
                              HCDuration duration, HCEase easing = null) : base(actionName, tween, typeof(Color), getColor, toValue, duration, easing)
    {

    }
};
