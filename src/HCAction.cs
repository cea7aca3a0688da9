/*
 * Base class for a named action that runs on a target of type T and takes the time given by its
 * HCDuration. The runner property and Runner wrap the action in an HCRunAction together with a
 * target and a count. Subclasses override Initialize and Tick, and the default Tick returns true
 * without touching the target.
 */
using UnityEngine;

public class HCAction<T>
{
    public string actionName { get; protected set; }
    protected HCDuration duration;

    public HCAction(string actionName)
    {
        this.actionName = actionName;
        this.duration = Constants.minimalDuration;
    }
    public HCAction(string actionName, HCDuration duration)
    {
        this.actionName = actionName;
        this.duration = duration;
    }

    public virtual float TimeNeeded()
    {
        return this.duration.TimeNeeded();
    }

    public HCRunAction<T> runner
    {
        get
        {
            // The wrapper gets default(T) as its target, which is null for reference types, and a
            // count of 1.
            return new HCRunAction<T>(this, default(T), 1);
        }
    }

    public HCRunAction<T> Runner(T target, int count = 1)
    {
        return new HCRunAction<T>(this, target, count);
    }

    public virtual void Initialize(T target)
    {

    }

    /// <summary>
    /// return true if action can finish else return false
    /// </summary>
    public virtual bool Tick(T target, float timeElapsed, float timeNeeded)
    {
        return true;
    }
};
