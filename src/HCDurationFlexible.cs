using UnityEngine;

/// <summary>
/// Seconds at normal speed that shrink or stretch with the table's play speed: TimeNeeded is secs
/// divided by THS.playSpeed held between minSpeed and maxSpeed, read at the moment it is asked.
/// For example 2 seconds at speed 4 with maxSpeed 3 take 2 / 3 seconds.
/// </summary>
public class HCDurationFlexible : HCDuration
{
    protected float minSpeed;
    protected float maxSpeed;

    public HCDurationFlexible(TimeSpec spec) : this(spec.secs, spec.minSpeed, spec.maxSpeed)
    {
    }

    public HCDurationFlexible(float secs) : this(secs, 0f, float.MaxValue)
    {
    }

    public HCDurationFlexible(float secs, float minSpeed, float maxSpeed) : base(secs)
    {
        this.minSpeed = minSpeed;
        this.maxSpeed = maxSpeed;
    }

    public override float TimeNeeded()
    {
        float speed = Mathf.Min(Mathf.Max(THS.playSpeed, minSpeed), maxSpeed);
        return secs / speed;
    }
};
