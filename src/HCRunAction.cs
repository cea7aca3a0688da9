using UnityEngine;

/// <summary>
/// Runs an HCAction on its target count times. Each run starts at zero elapsed time, reads the
/// action's duration as it starts (so a flexible duration follows the current play speed), and
/// then adds the frame time on every later tick.
/// </summary>
public class HCRunAction<T> : HCRunnable
{
    protected HCAction<T> action;
    protected T target;
    protected int count;
    protected int iteration = 1;
    protected bool started = false;
    protected float elapsed = 0f;
    protected float needed = 0f;

    public HCRunAction(HCAction<T> action, T target, int count)
    {
        this.action = action;
        this.target = target;
        this.count = count;
    }

    public string Name()
    {
        return action.actionName;
    }

    public float TimeNeeded()
    {
        return action.TimeNeeded() * count;
    }

    public bool Tick()
    {
        if (Finished()) return true;
        if (!started)
        {
            started = true;
            elapsed = 0f;
            needed = action.TimeNeeded();
            action.Initialize(target);
        }
        else
        {
            elapsed += Time.deltaTime;
        }
        if (action.Tick(target, elapsed, needed))
        {
            // The next run, if any, starts on the following tick.
            iteration++;
            started = false;
        }
        return Finished();
    }

    public bool Finished()
    {
        return iteration > count;
    }
};
