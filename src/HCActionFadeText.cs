/*
 * Tween action that fades a TextMeshProUGUI by driving only the alpha of its color as a float.
 * getAlpha reads the current alpha, which serves as the start value when the constructor gets only
 * the end value.
 */
using UnityEngine;
using TMPro;

public class HCActionFadeText : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        TextMeshProUGUI text = o as TextMeshProUGUI;
        float alpha = (float)v;
        // The text's red, green and blue are kept. For example, black text at alpha 1 tweened to 0
        // ends as (0, 0, 0, 0).
        text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
    };

    protected static FromGetter getAlpha = delegate(HCActionTweenDelegate a, object o)
    {
        TextMeshProUGUI text = o as TextMeshProUGUI;
        return text.color.a;
    };


    public HCActionFadeText(string actionName,
                             float fromValue, float toValue,
                             HCDuration duration, HCEase easing) : base(actionName, tween, typeof(float), fromValue, toValue, duration, easing)
    {
    }

    public HCActionFadeText(string actionName,
                             float toValue,
                             HCDuration duration, HCEase easing = null) : base(actionName, tween, typeof(float), getAlpha, toValue, duration, easing)
    {

    }
};
