/*
 * Deals two hole cards to every alive player, one round at a time in players order. Each card is a
 * new canvas placed at the deck position before it is dealt.
 */
using UnityEngine;

public class GeShuffleAndDeal : GameEvent
{
    public override HCRunnable GetRunnable()
    {
        HCRunSerial serial = new HCRunSerial("GeShuffleAndDeal Serial Tree");

        for (int which = 0; which < 2; which++)
            foreach (Player player in SingletonViewBase<Table>.i.players)
                if (player.isAlive)
                {
                    // Canvases are made when GetRunnable runs and are added to the table's
                    // cycleTrash.
                    Canvas canvas = Templates.MakeCanvas("downCardCanvas", "Chair " + player.chairNum + " hole card dealt down");
                    SingletonViewBase<Table>.i.cycleTrash.Add(canvas);

                    UnityEngine.UI.Image image = canvas.transform.Find("Card").GetComponent<UnityEngine.UI.Image>();
                    Templates.SizeImage(image, Config.cardSizePlayerDown);
                    (new Positioner(Config.deckPos)).Set(image.transform);

                    serial.FollowedBy(DealHole(player, image, which), PlaySound("DealHole"));

                    // The user's card is shown as soon as it is dealt. Other players get animation
                    // reset 3 after their first card only.
                    if (player.isUser)
                        serial.FollowedBy(ShowHoleCards(player, which, true, Constants.waitingColor));
                    else if (which == 0)
                        serial.FollowedBy(player.RunAnimationReset(3));
                }

        return serial;
    }
}
