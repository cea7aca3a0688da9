/// <summary>
/// Resets animations for the given phase on every player when seat is negative, or only on the
/// player in that seat. Commentary is cleared in the same parallel tree, so a seat matching no
/// player still clears it.
/// </summary>
public class GeResetAnimations : GameEvent
{
    protected int phase;
    protected int seat;

    public GeResetAnimations(int phase, int seat)
    {
        this.phase = phase;
        this.seat = seat;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunParallel parallel = new HCRunParallel("GeResetAnimations Parallel Tree");

        foreach (Player player in SingletonViewBase<Table>.i.players)
        {
            if (seat < 0 || player.seat == seat)
                parallel.And(player.RunAnimationReset(phase));
        }

        parallel.And(
            new HCActionDelegate("Clear Commentary", new ActionDelegate(() =>
            {
                SingletonViewBase<Table>.i.frame.ClearCommentary();
            }
            )).runner
        );

        return parallel;
    }
}
