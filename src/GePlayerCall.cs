/*
 * Shows a call as a serial tree: the chip push for the amount and its sound are passed in one
 * FollowedBy call, then the coloured description follows.
 */
using UnityEngine;

public class GePlayerCall : GePlayerAct
{
    protected int amount;

    public GePlayerCall(Player player, int amount, string text, string soundName = "BetSmall") : base(player, text, Constants.callColorStr, soundName)
    {
        this.amount = amount;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GePlayerCall Serial Tree");

        serial.FollowedBy(
            PushChips(player, amount)
        ,
            PlaySound(soundName)
        );
        serial.FollowedBy(ShowDescription());

        return serial;
    }
}
