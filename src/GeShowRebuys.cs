/*
 * Marks each player who needs new seats with a rebuy label. If anyone got a label, one wait is
 * added so the labels can be read.
 */
using UnityEngine;

public class GeShowRebuys : GameEvent
{
    protected EvRebuys rb;

    public GeShowRebuys(EvRebuys rb)
    {
        this.rb = rb;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GeShowRebuys Serial Tree");
        bool anyoneRebuys = false;

        // Index i of rebuysNeededNewSeats is used as the player index, so players needs at least
        // that many entries. Zero or negative counts get no label.
        for (int i = 0; i < rb.rebuysNeededNewSeats.Length; i++)
        {
            int newSeats = rb.rebuysNeededNewSeats[i];
            Player player = SingletonViewBase<Table>.i.players[i];

            if (newSeats > 0)
            {
                serial.FollowedBy(player.RunSetActionText(Constants.resultsColorStr + "Rebuy " + Utils.Romanize(newSeats) + "</color>"));
                anyoneRebuys = true;
            }
        }

        if (anyoneRebuys)
            serial.FollowedBy(Wait(Config.rebuysAbsorbDur));

        return serial;
    }
}
