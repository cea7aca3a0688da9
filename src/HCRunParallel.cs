using System.Collections.Generic;

/// <summary>
/// Runs its branches side by side: each unfinished branch is ticked every frame, and the whole
/// finishes when the last branch does. An empty one is finished at once.
/// </summary>
public class HCRunParallel : HCRunnable
{
    protected string name;
    protected List<HCRunnable> branches = new List<HCRunnable>();
    protected List<bool> done = new List<bool>();

    public HCRunParallel(string name, params HCRunnable[] branches)
    {
        this.name = name;
        And(branches);
    }

    public void And(params HCRunnable[] runnables)
    {
        foreach (HCRunnable r in runnables)
        {
            branches.Add(r);
            done.Add(false);
        }
    }

    public string Name()
    {
        return name;
    }

    /// <summary>
    /// The longest of the branches' estimates.
    /// </summary>
    public float TimeNeeded()
    {
        float t = 0f;
        foreach (HCRunnable branch in branches)
            if (branch.TimeNeeded() > t) t = branch.TimeNeeded();
        return t;
    }

    public bool Tick()
    {
        for (int i = 0; i < branches.Count; i++)
        {
            if (!done[i] && branches[i].Tick())
                done[i] = true;
        }
        return Finished();
    }

    public bool Finished()
    {
        return !done.Contains(false);
    }
};
