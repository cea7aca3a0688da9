/*
 * Carries the fields of an offer and, as a game event, builds a serial tree with one step that
 * passes this whole event object to the table's offer manager. That step is added only when the
 * frame is not in any replay and the table is not resuming. Otherwise the returned tree is empty.
 */
using UnityEngine;

public class GeMakeOffer : GameEvent
{
    public int seat;
    public string title;
    public int code;
    public string description;
    public string footnote;
    public string recap;
    public string yesTerm;
    public string noTerm;
    public int cost;
    public int prize;
    public object yesMiniGame;

    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GeMakeOffer Serial Tree");

        if (!SingletonViewBase<Table>.i.frame.isAnyReplay && !SingletonViewBase<Table>.i.resuming)
        {
            serial.FollowedBy(new HCActionDelegate("Show Offer", new ActionDelegate(() =>
            {
                SingletonViewBase<Table>.i.offerManager.Show(this);
            })).runner);
        }

        return serial;
    }
}
