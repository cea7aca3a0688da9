/*
 * Tween action that drives a Light's intensity as a float through HCActionTweenDelegate. It tweens
 * either between two given values or from the intensity that getIntensity reads to a given end
 * value.
 */
using UnityEngine;

public class HCActionFadeLight : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        Light light = o as Light;
        float intensity = (float)v;
        light.intensity = intensity;
    };

    protected static FromGetter getIntensity = delegate(HCActionTweenDelegate a, object o)
    {
        Light light = o as Light;
        return light.intensity;
    };


    public HCActionFadeLight(string actionName,
                             float fromValue, float toValue,
                             HCDuration duration, HCEase easing) : base(actionName, tween, typeof(float), fromValue, toValue, duration, easing)
    {
    }

    /// <summary>
    /// Only the end intensity is passed here; the start value comes from getIntensity.
    /// </summary>
    public HCActionFadeLight(string actionName,
                             float toValue,
                             HCDuration duration, HCEase easing = null) : base(actionName, tween, typeof(float), getIntensity, toValue, duration, easing)
    {

    }
};
