/*
 * Shows a raise the same way as a bet, pushing baseAmt plus addlAmt in chips; for example, 20 and
 * 40 push 60.
 */
using UnityEngine;

public class GePlayerRaise : GePlayerAct
{
    protected int baseAmt;
    protected int addlAmt;

    public GePlayerRaise(Player player, int baseAmt, int addlAmt, string text, string soundName = "BetLarge") : base(player, text, Constants.raiseColorStr, soundName)
    {
        this.baseAmt = baseAmt;
        this.addlAmt = addlAmt;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunParallel parallel = new HCRunParallel("GePlayerRaise Parallel Tree");

        parallel.And(
            PushChips(player, baseAmt + addlAmt)
        ,
            PlaySound(soundName)
        );
        parallel.And(ShowDescription());
        parallel.And(Wait(Config.postBetDescriptionDur));
        // BetSize is given the base and the addition separately. It runs when GetRunnable is
        // called, not when the tree plays.
        SingletonViewBase<Table>.i.BetSize(baseAmt, addlAmt, player);

        return parallel;
    }
}
