/*
 * Shows a posted blind as a serial tree: the chip push and its sound, then the description.
 */
using UnityEngine;

public class GePlayerPostBlind : GePlayerAct
{
    protected int amount;

    public GePlayerPostBlind(Player player, int amount, string text, string soundName = "BetSmall") : base(player, text, Constants.postColorStr, soundName)
    {
        this.amount = amount;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GePlayerPostBlind Serial Tree");

        // Only the small-blind poster moves the button first, so a big-blind post does not move it
        // again.
        if (player.seat == SingletonViewBase<Table>.i.latestCycle.smallBlindSeat)
            serial.FollowedBy(MoveButton());

        serial.FollowedBy(
            PushChips(player, amount)
        ,
            PlaySound(soundName)
        );
        serial.FollowedBy(ShowDescription());

        return serial;
    }
}
