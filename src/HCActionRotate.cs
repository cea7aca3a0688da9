/*
 * Tween action that turns a RectTransform about the z axis by driving a float angle in degrees.
 * getRotation reads the current z angle as the start value when none is given. The target must be
 * a Component on an object that has a RectTransform.
 */
using UnityEngine;

public class HCActionRotate : HCActionTweenDelegate
{
    protected static TweenOp tween = delegate(object o, object v)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        float z = (float)v;
        // This sets the world rotation, not localRotation, and zeroes x and y.
        rt.rotation = Quaternion.Euler(0, 0, z);
    };

    protected static FromGetter getRotation = delegate(HCActionTweenDelegate a, object o)
    {
        RectTransform rt= (o as Component).gameObject.GetComponent<RectTransform>();
        // eulerAngles.z is reported in the range 0 to 360, so a rect set to -90 reads back as 270.
        float z = rt.rotation.eulerAngles.z;
        return z;
    };


    public HCActionRotate(string actionName,
                            float fromValue, float toValue,
                            HCDuration duration, HCEase easing) : base(actionName, tween, typeof(float), fromValue, toValue, duration, easing)
    {
    }

    public HCActionRotate(string actionName,
                            float toValue,
                            HCDuration duration, HCEase easing) : base(actionName, tween, typeof(float), getRotation, toValue, duration, easing)
    {

    }
};
