/// <summary>
/// A fixed number of seconds, whatever the play speed.
/// </summary>
public class HCDuration
{
    protected float secs;

    public HCDuration(float secs)
    {
        this.secs = secs;
    }

    public virtual float TimeNeeded()
    {
        return secs;
    }
};
