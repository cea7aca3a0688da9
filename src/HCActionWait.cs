/// <summary>
/// Does nothing for its duration.
/// </summary>
public class HCActionWait : HCAction<object>
{
    public HCActionWait(string actionName, HCDuration duration) : base(actionName, duration) { }

    public override bool Tick(object target, float timeElapsed, float timeNeeded)
    {
        return timeElapsed >= timeNeeded;
    }
};
