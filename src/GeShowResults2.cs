/*
 * Second half of hand results. It sets the pot to the total spent, then pays winners and refunds
 * with chips, sound and labels in one parallel tree. It then signals the frame that the hand is
 * done and plays deaths for busted non-user players. Arrays in cr are indexed by seat against the
 * table's players list.
 */
using UnityEngine;

public class GeShowResults2 : GameEvent
{
    protected EvCycleResult cr;

    public GeShowResults2(EvCycleResult cr)
    {
        this.cr = cr;
    }

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GeShowResults2 Serial Tree");
        // The pot is the sum of everything spent; for example, 10, 20 and 0 give 30. The sum is
        // captured here and applied when the step runs.
        int newPot = 0;

        foreach (int amt in cr.amtsSpent)
            newPot += amt;

        serial.FollowedBy(new HCActionDelegate("Override Pot", new ActionDelegate(() =>
        {
            SingletonViewBase<Table>.i.OverridePot(newPot);
        })).runner);

        serial.FollowedBy(Wait(Config.waitBeforeResultsDur));
        HCRunParallel winners = new HCRunParallel("Winners Parallel Tree");

        for (int s = 0; s < cr.amtsWon.Length; s++)
        {
            Player player = SingletonViewBase<Table>.i.players[s];
            // Players who are not alive get nothing shown, even if the arrays hold values for
            // them.
            if (player.isAlive)
            {
                if (cr.amtsWon[s] > 0 || cr.amtsRefunded[s] > 0)
                {
                    // Net is won plus refunded minus spent plus side action, floored at zero. For
                    // example, won 100, spent 40 and side -10 give 50. If spending outweighs the
                    // rest, the user win display is skipped.
                    int netWin = Mathf.Max(0, cr.amtsWon[s] + cr.amtsRefunded[s] - cr.amtsSpent[s] + cr.sideActionNets[s]);

                    if (player.isUser && netWin > 0)
                        winners.And(
                            new HCActionDelegate("User Win", new ActionDelegate(() =>
                            {
                                SingletonViewBase<Table>.i.winnerPayoutMgr.DisplayUserWin(netWin);
                            }
                            )).runner
                        );

                    // The chips pulled are the gross amount won plus the refund, not the net.
                    winners.And(PullChips(player, cr.amtsWon[s] + cr.amtsRefunded[s]));
                    winners.And(PlaySound("RakeLarge"));

                    if (cr.amtsRefunded[s] > 0)
                        winners.And(player.RunShowAction(Constants.resultsColorStr + "Refund " + Utils.Romanize(cr.amtsRefunded[s]) + "</color>"));

                    if (cr.amtsWon[s] > 0)
                        winners.And(player.RunShowAction(Constants.winningColorStr + "<size=125%>WIN " + Utils.Romanize(cr.amtsWon[s]) + "</color></size>"));
                }

                // Side action is labelled for any alive player with a nonzero net, whether or not
                // they won.
                if (cr.sideActionNets[s] != 0)
                {
                    winners.And(player.RunShowAction(Constants.resultsColorStr + "Side Action " + Utils.RomanizeWithSign(cr.sideActionNets[s]) + "</color>"));
                }
            }
        }

        serial.FollowedBy(winners);

        // Only a news frame gets the extra wait and the PayoutsAreOver call before the done steps.
        if (SingletonViewBase<Table>.i.frame.isNews)
        {
            serial.FollowedBy(Wait(Config.postResultsNewsDur));

            serial.FollowedBy(
                new HCActionDelegate("Payouts Over", new ActionDelegate(() =>
                {
                    SingletonViewBase<Table>.i.frame.PayoutsAreOver();
                }
                )).runner
            );
        }

        serial.FollowedBy(
            new HCActionDelegate("User is Done", new ActionDelegate(() =>
            {
                // The timeline bundle is read when this step runs, not when the tree is built.
                SingletonViewBase<Table>.i.frame.UserIsDone(SingletonViewBase<Table>.i.currTimelineBundle.tl);
            }
            )).runner
        );

        serial.FollowedBy(
            new HCActionDelegate("Hand is Done", new ActionDelegate(() =>
            {
                SingletonViewBase<Table>.i.frame.HandIsDone();
            }
            )).runner
        );

        HCRunParallel deaths = new HCRunParallel("Death Parallel Tree");

        // Being alive is checked at build time. A stack of zero or below after the hand marks a
        // death, and the user is never killed here.
        if (cr.killDeadPlayers)
            foreach (Player player in SingletonViewBase<Table>.i.players)
                if (!player.isUser && player.isAlive && cr.afterStacks[player.seat] <= 0)
                {
                    deaths.And(SingletonSerialize<HCAnimationSetup>.i.deathEmotor.GetRunnable(player));

                    deaths.And(
                        new HCActionDelegate("Hide Dead Player", new ActionDelegate(() => { player.playerImage.gameObject.SetActive(false); })).runner
                    );
                }

        // The deaths tree is appended even if it is empty.
        serial.FollowedBy(deaths);

        return serial;
    }
}
