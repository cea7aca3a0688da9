/*
 * Shows a check by playing its sound and then showing the description in check colour; no chips
 * move.
 */
using UnityEngine;

public class GePlayerCheck : GePlayerAct
{
    public GePlayerCheck(Player player, string text, string soundName = "Check") : base(player, text, Constants.checkColorStr, soundName) { }

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GePlayerCheck Serial Tree");

        serial.FollowedBy(PlaySound(soundName));
        serial.FollowedBy(ShowDescription());

        return serial;
    }
}
