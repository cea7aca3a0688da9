using System.Collections.Generic;

/// <summary>
/// Runs its steps one after another. A step that finishes hands over to the next one on the next
/// frame, so a step that pauses its executor (an offer, a challenge) holds back the steps after it.
/// </summary>
public class HCRunSerial : HCRunnable
{
    protected string name;
    protected List<HCRunnable> steps = new List<HCRunnable>();
    protected int index = 0;

    public HCRunSerial(string name, params HCRunnable[] steps)
    {
        this.name = name;
        FollowedBy(steps);
    }

    public void FollowedBy(params HCRunnable[] runnables)
    {
        steps.AddRange(runnables);
    }

    public string Name()
    {
        return name;
    }

    /// <summary>
    /// The sum of the steps' estimates.
    /// </summary>
    public float TimeNeeded()
    {
        float t = 0f;
        foreach (HCRunnable step in steps)
            t += step.TimeNeeded();
        return t;
    }

    public bool Tick()
    {
        if (index < steps.Count && steps[index].Tick())
            index++;
        return Finished();
    }

    public bool Finished()
    {
        return index >= steps.Count;
    }
};
