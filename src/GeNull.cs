/*
 * Game event whose runnable submits a decision named nullAction, with both numbers zero, to the
 * table.
 */
using UnityEngine;

public class GeNull : GameEvent
{
    public override HCRunnable GetRunnable()
    {
        return new HCActionDelegate("Submit Null Decision", new ActionDelegate(() =>
        {
            SingletonViewBase<Table>.i.SubmitDecision(new Decision("nullAction", 0, 0));
        })).runner;
    }
}
