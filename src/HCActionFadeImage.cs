/*
 * Tween action that fades a UI Image by driving only the alpha of its color as a float. getAlpha
 * reads the current alpha, which becomes the start value when no from value is passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class HCActionFadeImage : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        Image image = o as Image;
        float alpha = (float)v;
        // Red, green and blue are copied back unchanged. For example, a white image tweened to 0.5
        // becomes (1, 1, 1, 0.5).
        image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
    };

    protected static FromGetter getAlpha = delegate(HCActionTweenDelegate a, object o)
    {
        Image image = o as Image;
        return image.color.a;
    };


    public HCActionFadeImage(string actionName,
                             float fromValue, float toValue,
                             HCDuration duration, HCEase easing) : base(actionName, tween, typeof(float), fromValue, toValue, duration, easing)
    {
    }

    public HCActionFadeImage(string actionName,
                             float toValue,
                             HCDuration duration, HCEase easing = null) : base(actionName, tween, typeof(float), getAlpha, toValue, duration, easing)
    {

    }
};
