/*
 * Tween action that turns a RectTransform about z by a relative angle. getFromRotation reads the
 * current z angle as the start, and getToRotation adds the stored delta to that angle for the end.
 * Both use the world rotation of the target's RectTransform.
 */
using UnityEngine;

public class HCActionRotateBy : HCActionTweenDelegate
{
    protected float delta;

    protected static TweenOp tween = delegate(object o, object v)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        float z = (float)v;
        rt.rotation = Quaternion.Euler(0, 0, z);
    };

    protected static FromGetter getFromRotation = delegate(HCActionTweenDelegate a, object o)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        float z = rt.rotation.eulerAngles.z;
        return z;
    };

    protected static ToGetter getToRotation = delegate(HCActionTweenDelegate a, object o)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        // For example, a rect at 30 degrees with a delta of 45 ends at 75. A rect at -30 reads as
        // 330, so it ends at 375.
        float z = rt.rotation.eulerAngles.z + ((HCActionRotateBy)a).delta;
        return z;
    };



    public HCActionRotateBy(string actionName,
                            float delta,
                            HCDuration duration, HCEase easing) : base(actionName, tween, typeof(float), getFromRotation, getToRotation, duration, easing)

    {
        this.delta = delta;
    }
};
