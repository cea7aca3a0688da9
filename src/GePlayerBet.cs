/*
 * Shows a bet by putting the chip push with its sound, the coloured description and a fixed wait
 * into one parallel tree.
 */
using UnityEngine;

public class GePlayerBet : GePlayerAct
{
    protected int amount;

    public GePlayerBet(Player player, int amount, string text, string soundName = "BetMedium") : base(player, text, Constants.betColorStr, soundName)
    {
        this.amount = amount;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunParallel parallel = new HCRunParallel("GePlayerBet Parallel Tree");
        parallel.And(
            PushChips(player, amount)
        ,
            PlaySound(soundName)
        );
        parallel.And(ShowDescription());
        parallel.And(Wait(Config.postBetDescriptionDur));
        // BetSize runs as soon as GetRunnable is called, before any queued step plays, with zero
        // as the base and the whole amount as the addition.
        SingletonViewBase<Table>.i.BetSize(0, amount, player);

        return parallel;
    }
}
