/*
 * First half of hand results. After a wait it clears actions, commentary and the board. When two
 * or more players are active it reveals hands, shows result text and plays reactions. The crs
 * setup supplies the active flags, the result strings and the reactions, each indexed by seat.
 */
using UnityEngine;

public class GeShowResults1 : GameEvent
{
    protected EvCycleResultSetup crs;

    public GeShowResults1(EvCycleResultSetup crs)
    {
        this.crs = crs;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GeShowResults1 Serial Tree");

        serial.FollowedBy(Wait(Config.waitBeforeResultsDur));

        serial.FollowedBy(ClearPlayerActions());
        serial.FollowedBy(ClearCommentaryAndResuming());
        serial.FollowedBy(MoveBoard());

        // With one or no active player there is no showdown, so no cards are revealed and no
        // reactions play.
        if (crs.activeCount > 1)
            foreach (Player player in SingletonViewBase<Table>.i.players)
            {
                if (player.isAlive)
                {
                    serial.FollowedBy(ClearCardsAndEmotions(player));

                    // Active players lose their chip stack and bankroll text while hands are
                    // shown. The user's own cards are not shown again.
                    if (crs.active[player.seat])
                    {
                        serial.FollowedBy(Deactivate(player.moneyView.chipStacks.gameObject));
                        serial.FollowedBy(Deactivate(player.moneyView.bankrollText.gameObject));

                        if (!player.isUser)
                        {
                            serial.FollowedBy(player.AnimationRunnable(Clip.playerShowing));
                            serial.FollowedBy(player.RunShowHoleCards());
                        }

                        if (!crs.splitPot)
                        {
                            // Dashes in a result string become line breaks, so "A-B" shows on two
                            // lines.
                            serial.FollowedBy(player.RunShowAction(Constants.resultsColorStr + crs.handResultStrs[player.seat].Replace("-", "\n") + "</color>"));
                        }
                    }
                }
            }

        // The user gets the acting clip whenever active, even without a showdown.
        if (crs.active[SingletonViewBase<Table>.i.userPlayer.seat])
            serial.FollowedBy(SingletonViewBase<Table>.i.userPlayer.AnimationRunnable(Clip.playerActing));

        if (crs.activeCount > 1 && User.userSettings.showEmotions)
        {
            serial.FollowedBy(Wait(Config.postResultsVisibleDur));

            foreach (EvEmote ee in crs.reactions)
            {
                Emotion emotion = ee.e;
                Player player = SingletonViewBase<Table>.i.players[ee.s];

                // An emotion may yield no runnable; such entries are skipped.
                HCRunnable entry = emotion.GetRunnable(player);
                if (entry != null)
                    serial.FollowedBy(entry);
            }
        }

        return serial;
    }
}
