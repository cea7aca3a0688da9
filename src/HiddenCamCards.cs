using UnityEngine;

/// <summary>
/// A player's hole cards face up beside the player, as the hidden camera shows them in replays.
/// </summary>
public class HiddenCamCards
{
    protected CardImage[] cards;

    public HiddenCamCards(Card hole0, Card hole1, int chairNum)
    {
        cards = new CardImage[] { MakeCard(hole0, chairNum, 0), MakeCard(hole1, chairNum, 1) };
    }

    protected CardImage MakeCard(Card card, int chairNum, int holeNum)
    {
        Table t = Table.i;
        Positioner pos;
        // The user's own cards stay at the user's fixed places.
        if (chairNum == 0)
            pos = new Positioner(t.HolePos(0, holeNum), 0);
        else
            pos = new Positioner(t.ell.Point(chairNum) + t.ell.PointOffset(chairNum,
                holeNum == 0 ? Config.hole1OffsetExposed : Config.hole2OffsetExposed), t.ell.Rotation(chairNum));
        return new CardImage(card, pos, Config.exposedCardSize, Config.exposedCardSize, chairNum, "cardCanvas");
    }

    public void Show()
    {
        foreach (CardImage c in cards) c.ShowUp();
    }

    public void Hide()
    {
        foreach (CardImage c in cards) c.Hide();
    }

    public void Destroy()
    {
        foreach (CardImage c in cards) c.Destroy();
    }
}
