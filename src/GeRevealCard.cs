/// <summary>
/// Briefly shows a player's hole cards: the showing clip, then the one named card or all hole cards
/// if cardName is empty, a wait, hiding them, and back to the waiting clip. seat indexes the
/// table's players directly.
/// </summary>
public class GeRevealCard : GameEvent
{
    public int seat;
    public string cardName;

    public override HCRunnable GetRunnable()
    {
        Player player = SingletonViewBase<Table>.i.players[seat];
        HCRunSerial serial = new HCRunSerial("GeRevealCard Serial Tree");

        serial.FollowedBy(player.AnimationRunnable(Clip.playerShowing));

        if (cardName != string.Empty)
            serial.FollowedBy(player.RunShowOneHoleCard(cardName));
        else
            serial.FollowedBy(player.RunShowHoleCards());

        serial.FollowedBy(Wait(Config.waitAfterHolePeekDur));
        serial.FollowedBy(player.RunHideHoleCards());
        serial.FollowedBy(player.AnimationRunnable(Clip.playerWaitingCards));

        return serial;
    }
}
