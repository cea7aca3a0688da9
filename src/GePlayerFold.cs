/*
 * Shows a fold by running Discard for the player and the coloured description together in one
 * parallel tree.
 */
using UnityEngine;

public class GePlayerFold : GePlayerAct
{
    public GePlayerFold(Player player, string text, string soundName = "Discard")
        : base(player, text, Constants.foldColorStr, soundName) { }

    public override HCRunnable GetRunnable()
    {
        HCRunParallel parallel = new HCRunParallel("GePlayerFold Parallel Tree");

        parallel.And(Discard(player));
        parallel.And(ShowDescription());

        return parallel;
    }
}
