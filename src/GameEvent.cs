/*
 * Builds the animation and bookkeeping steps of a card table as HCRunnable trees: the base
 * GameEvent supplies reusable helpers, and each subclass overrides GetRunnable to chain them into
 * one event. Helpers compose HCAction runners into HCRunSerial trees (steps one after another) and
 * HCRunParallel trees (steps side by side). Shared table state is read and changed through
 * Table.i, and positions, sizes and durations come from Config. PushChips, PullChips, MoveBoard
 * and GeEmote pass a builder lambda and a duration to HCActionWrapper instead of building their
 * tree at call time, while the other helpers build their runners immediately.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime;
using System.Security.Cryptography;

#pragma warning disable 0618

/* Global hooks for when Table game logic is started.
 */
public class GameEvent
{
    /* Here's a base class implementation of default GameEvent.
     */
    public virtual HCRunnable GetRunnable()
    {
        // Default for events that do not override GetRunnable: the runner of an HCActionNull.
        return new HCActionNull().runner;
    }

    /* Here are reusable actions.  This is kind of the "standard library".
     */
    public HCRunnable PushChips(Player player, int amt)
    {
        // The builder makes a chip canvas at the player's chip position, moves it to the pot
        // sprite while fading it out, then destroys the canvas.
        return (new HCActionWrapper("Push Chips Wrapper", () => {
            // Set up UI.
            var canvas = Templates.MakeCanvas("chipCanvas",
                                              "Chair " + player.chairNum + " push chips");
            // The canvas is also recorded in Table.i.cycleTrash, in addition to the destroy step
            // queued at the end of the tree.
            Table.i.cycleTrash.Add(canvas);
            var chip = canvas.transform.Find("Chip").GetComponent<Image>();
            Templates.SizeImage(chip, Config.betChipSize);
            new Positioner(Table.i.ChipPos(player.chairNum), 0f).Set(chip.transform);

            // Set up runner tree.
            var tree = new HCRunSerial("Push Chips Serial Tree");
            // Move and fade share Config.putChipInPotDur, so the chip reaches zero alpha as it
            // arrives at the pot; the CircIn easing on the fade keeps the chip mostly visible
            // early in the slide.
            var parallel = new HCRunParallel(
                "Push Chips Parallel Tree",
                new HCActionMove("Push Chips", Config.potSpritePos,
                                 Config.putChipInPotDur, HCEasing.Linear).Runner(chip, 1));
            parallel.And(new HCActionFadeImage("Fade Chips", 0f,
                                               Config.putChipInPotDur, HCEasing.CircIn).Runner(chip, 1));

            // Lose the chips immediately to not have a
            // weird discrepancy during an action.
            player.Lose(amt);
            Table.i.potImage.Gain(amt);

            // Order matters: the destroy step is queued after the parallel branch, so the canvas
            // is removed only once both the move and the fade have finished.
            tree.FollowedBy(parallel);
            tree.FollowedBy(new HCActionDestroy().Runner(canvas.gameObject, 1));
            return tree;
        }, Config.putChipInPotDur)).runner;
    }

    public HCRunnable PullChips(Player player, int amt)
    {
        // Mirror of PushChips from the pot back to the player, but the chip transfer is a delegate
        // inside the running tree rather than a direct call when the builder runs.
        return (new HCActionWrapper("Pull Chips Wrapper", () => {
            // Set up UI.
            var canvas = Templates.MakeCanvas("chipCanvas",
                                              "Chair " + player.chairNum + " pull chips");
            Table.i.cycleTrash.Add(canvas);
            var chip = canvas.transform.Find("Chip").GetComponent<Image>();
            Templates.SizeImage(chip, Config.betChipSize);
            // The chip starts at the pot sprite and travels to the player's chip position.
            new Positioner(Config.potSpritePos, 0f).Set(chip.transform);

            // Set up runner tree.
            var tree = new HCRunSerial("Pull Chips Serial Tree");
            var parallel = new HCRunParallel(
                "Pull Chips Parallel Tree",
                new HCActionMove("Pull Chips", Table.i.ChipPos(player.chairNum),
                                 Config.putChipInPotDur, HCEasing.QuadOut).Runner(chip, 1));
            parallel.And(new HCActionFadeImage("Fade Chips", 0f,
                                               Config.putChipInPotDur, HCEasing.CircIn).Runner(chip, 1));
            // As a parallel branch, the player gain and pot loss happen at the start of the slide
            // animation, not after it.
            parallel.And(new HCActionDelegate("Player and Pot Delta", () => {
                player.Gain(amt);
                Table.i.potImage.Lose(amt);
            }).runner);

            tree.FollowedBy(parallel);
            tree.FollowedBy(new HCActionDestroy().Runner(canvas.gameObject, 1));
            return tree;
        }, Config.putChipInPotDur)).runner;
    }

    public HCRunnable MoveButton()
    {
        // The target is read from Table.i.buttonPlayer when MoveButton is called, so buttonPlayer
        // must already point at the new button holder.
        return (new HCActionMove("Move Button", Table.i.ButtonPos(Table.i.buttonPlayer.chairNum),
                                 Config.buttonMoveDur, HCEasing.Linear)).Runner(Table.i.buttonSprite, 1);
    }

    public HCRunnable GrowBoardCard(Image cardSprite)
    {
        // Resizes a board card to Config.cardSizeBoard over Config.discardDur.
        return new HCActionSize("Grow Board Card", Config.cardSizeBoard,
                                Config.discardDur, HCEasing.Linear).Runner(cardSprite, 1);
    }

    public HCRunnable MoveBoard()
    {
        return (new HCActionWrapper("Move Board Wrapper", () => {
            // Copies Table.i.dealtBoard when the builder runs, so the slot index of each card is
            // its position in deal order.
            var cards = Table.i.dealtBoard.ToArray();
            var parallel = new HCRunParallel("Move Board Parallel Tree");
            for (int i = 0; i < cards.Length; i++)
            {
                // Each card goes to its slot on the row through Config.tableCenter.y; for example,
                // with a card width of 60, card 2 is shifted 2 * (60 + 5) = 130 right of
                // Config.boardCardPos.x.
                var endPos = Config.boardCardPos;
                endPos.y = Config.tableCenter.y;
                endPos.x += i * (Config.cardSizeBoard.x + 5f);
                parallel.And(new HCActionMove("Move Board Card", endPos, Config.boardSlideDur,
                                              HCEasing.Linear).Runner(cards[i], 1));
            }
            return parallel;
        }, Config.boardSlideDur)).runner;
    }

    /// <summary>
    /// Each card gets its own parallel branch and the branches run serially, so the cards are dealt
    /// one after another; card i lands in slot i, and an empty argument list yields an empty serial
    /// tree.
    /// </summary>
    public HCRunnable DealFlop(params Image[] boardCards)
    {
        var tree = new HCRunSerial("Deal Flop Serial Tree");
        for (int i = 0; i < boardCards.Length; i++)
        {
            var cardSprite = boardCards[i];
            var runner = new HCRunParallel("Deal Flop Parallel Tree");
            var endPos = Config.boardCardPos;
            endPos.x += i * (Config.cardSizeBoard.x + 5f);
            var move = new HCActionMove("Move Flop Card", endPos, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
            var spin = new HCActionRotate("Spin Flop Card", 0f, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
            var size = new HCActionSize("Grow Flop Card", Config.cardSizeBoard, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
            // GetCard creates cards with zero alpha, so this short fade over
            // Constants.minimalDuration makes the card visible almost as soon as it leaves the
            // deck.
            var vis = new HCActionFadeImage("Show Flop Card", 1f, Constants.minimalDuration, HCEasing.Linear).Runner(cardSprite, 1);
            runner.And(move, spin, size, vis);
            runner.And(PlaySound("DealTurn"));
            // Recording the card in the table's dealt board during its own branch keeps dealtBoard
            // in deal order, which MoveBoard relies on for slot positions.
            runner.And(new HCActionDelegate("Add Card to Table", () => {
                Table.i.AddDealtBoard(cardSprite);
            }).runner);
            tree.FollowedBy(runner);
        }
        return tree;
    }

    public HCRunnable DealTurn(Image cardSprite)
    {
        var tree = new HCRunSerial("Deal Turn Serial Tree");
        var runner = new HCRunParallel("Deal Turn Parallel Tree");
        var endPos = Config.boardCardPos;
        // Slot 3 follows the three flop slots 0 to 2; with a card width of 60 the turn sits 195
        // right of Config.boardCardPos.x.
        endPos.x += 3f * (Config.cardSizeBoard.x + 5f);
        var move = new HCActionMove("Move Turn Card", endPos, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var spin = new HCActionRotate("Spin Turn Card", 0f, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var size = new HCActionSize("Grow Turn Card", Config.cardSizeBoard, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var vis = new HCActionFadeImage("Show Turn Card", 1f, Constants.minimalDuration, HCEasing.Linear).Runner(cardSprite, 1);
        runner.And(move, spin, size, vis);
        runner.And(PlaySound("DealTurn"));
        runner.And(new HCActionDelegate("Add Card to Table", () => {
            Table.i.AddDealtBoard(cardSprite);
        }).runner);
        tree.FollowedBy(runner);
        return tree;
    }

    public HCRunnable DealRiver(Image cardSprite)
    {
        var tree = new HCRunSerial("Deal River Serial Tree");
        var runner = new HCRunParallel("Deal River Parallel Tree");
        var endPos = Config.boardCardPos;
        // Slot 4, the position after the turn, using the same 5-unit gap between cards.
        endPos.x += 4f * (Config.cardSizeBoard.x + 5f);
        var move = new HCActionMove("Move River Card", endPos, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var spin = new HCActionRotate("Spin River Card", 0f, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var size = new HCActionSize("Grow River Card", Config.cardSizeBoard, Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var vis = new HCActionFadeImage("Show River Card", 1f, Constants.minimalDuration, HCEasing.Linear).Runner(cardSprite, 1);
        runner.And(move, spin, size, vis);
        runner.And(PlaySound("DealTurn"));
        runner.And(new HCActionDelegate("Add Card to Table", () => {
            Table.i.AddDealtBoard(cardSprite);
        }).runner);
        tree.FollowedBy(runner);
        return tree;
    }

    /// <summary>
    /// The card slides from the deck to the hole position for this chair and hole number, turning
    /// to the angle ell derives from that point and fading to zero alpha over the same duration.
    /// </summary>
    public HCRunnable DealHole(Player player, Image cardSprite, int holeNum)
    {
        var table = Table.i;
        var ell = Table.i.ell;
        int chairNum = player.chairNum;
        var move = new HCActionMove("Move Deck Card", table.HolePos(chairNum, holeNum),
                                    Config.cardDealDur, HCEasing.Linear).Runner(cardSprite, 1);
        var spin = new HCActionRotate("Spin Deck Card", ell.RadiansToBottomAngle(
                ell.NormalRadiansOfPoint(table.HolePos(chairNum, holeNum))), Config.cardDealDur,
                                      HCEasing.Linear).Runner(cardSprite, 1);
        // Fading to zero means the dealt card image is invisible once it arrives.
        var vis = new HCActionFadeImage("Fade Hole Card", 0f, Config.cardDealDur,
                                        HCEasing.CircIn).Runner(cardSprite, 1);
        var serial = new HCRunSerial("Spin and Deal Serial Tree");
        var parallel = new HCRunParallel("Spin and Deal Parallel Tree");
        parallel.And(move, spin, vis);
        serial.FollowedBy(parallel);
        return serial;
    }

    public HCRunnable Discard(Player player)
    {
        // Expects holeImages to contain at least two entries; indexes 0 and 1 are used directly.
        var card0 = player.holeImages[0].cardImage;
        var card1 = player.holeImages[1].cardImage;
        var move0 = new HCActionMove("Discard Hole 0", Config.discardPos, Config.discardDur,
                                     HCEasing.Linear).Runner(card0, 1);
        var move1 = new HCActionMove("Discard Hole 1", Config.discardPos, Config.discardDur,
                                     HCEasing.Linear).Runner(card1, 1);
        // RotateBy turns each card a full 360 degrees relative to its current angle while it
        // travels to Config.discardPos.
        var spin0 = new HCActionRotateBy("Spin Hole 0", 360f, Config.discardDur, HCEasing.Linear).Runner(card0, 1);
        var spin1 = new HCActionRotateBy("Spin Hole 1", 360f, Config.discardDur, HCEasing.Linear).Runner(card1, 1);
        // These delegates run inside the same parallel branch, so ShowHoleCards with exposed false
        // and a white tint is applied as the discard animation starts.
        var show0 = ShowHoleCards(player, 0, false, Color.white);
        var show1 = ShowHoleCards(player, 1, false, Color.white);
        var vis0 = new HCActionFadeImage("Fade Hole 0", 0f, Config.discardDur,
                                         HCEasing.CircIn).Runner(card0, 1);
        var vis1 = new HCActionFadeImage("Fade Hole 1", 0f, Config.discardDur,
                                         HCEasing.CircIn).Runner(card1, 1);
        var serial = new HCRunSerial("Discard Serial Tree");
        var parallel = new HCRunParallel("Discard Parallel Tree");
        parallel.And(show0, show1, move0, move1, spin0, spin1, PlaySound("Discard"), vis0, vis1);
        serial.FollowedBy(parallel);
        return serial;
    }

    public HCRunnable ShowHoleCards(Player player, int hole, bool exposed, Color tint)
    {
        // Wrapping the call in a delegate defers it until the runner executes, so it happens in
        // its place in a tree instead of when the tree is built.
        return new HCActionDelegate("Show Hole Cards", () => {
            player.ShowHoleCards(hole, exposed, tint);
        }).runner;
    }

    public HCRunnable ClearCardsAndEmotions(Player player)
    {
        return new HCActionDelegate("Clear Cam Cards and Stop Emoting", () => {
            player.HideHiddenCamCards();
        }).runner;
    }

    public HCRunnable PlaySound(string soundName)
    {
        return new HCActionDelegate("Play Sound", () => {
            // A new HCSound is created for each play and handed Table.i.soundTrash.
            HCSound.Make(soundName, Table.i.soundTrash).Play();
        }).runner;
    }

    public HCRunnable ClearPlayerActions()
    {
        return new HCActionDelegate("Clear Player Actions", () => {
            Table.i.ClearPlayerActions();
        }).runner;
    }

    public HCRunnable ClearCommentaryAndResuming()
    {
        return new HCActionDelegate("Clear Commentary and Resuming", () => {
            Table.i.StopShowingResuming();
            Table.i.frame.HideCommentaryPanel();
        }).runner;
    }

    public HCRunnable Wait(HCDuration duration)
    {
        // Pauses a serial tree for the given duration without touching any object.
        return new HCActionWait("Wait", duration).runner;
    }

    public HCRunnable Activate(GameObject target)
    {
        return new HCActionActivate().Runner(target, 1);
    }

    public HCRunnable Deactivate(GameObject target)
    {
        return new HCActionDeactivate().Runner(target, 1);
    }
}

/// <summary>
/// Carries the data for a bonus challenge; its runner hands the whole event to the challenge
/// manager.
/// </summary>
public class GeBonusChallenge : GameEvent
{
    public int seat, code, prize,
        correctIndex;
    public string title, description, footnote, recap,
        yesTerm, noTerm;
    public string[] options;
    public GameEvent yesMiniGame, noMiniGame;

    public override HCRunnable GetRunnable()
    {
        var tree = new HCRunSerial("GeBonusChallenge Serial Tree");
        // During any replay or while the table is resuming, the returned tree is empty and no
        // challenge is shown.
        if (!Table.i.frame.isAnyReplay && !Table.i.resuming)
        {
            tree.FollowedBy(new HCActionDelegate("Show Challenge", () => {
                // Passing this lets the challenge manager read every field of the event.
                Table.i.challengeManager.Show(this);
            }).runner);
        }
        return tree;
    }
}


/// <summary>
/// Deals board cards by round: 2 is the flop, 3 the turn and 4 the river; any other round still
/// clears player actions and waits, but deals nothing.
/// </summary>
public class GeDealBoard : GameEvent
{
    protected int round;

    public GeDealBoard(int round)
    {
        this.round = round;
    }

    protected Image GetCard(string card)
    {
        // Each card gets its own canvas, named after the card string and recorded in cycleTrash.
        var canvas = Templates.MakeCanvas("cardCanvas", "Deal board card " + card);
        Table.i.cycleTrash.Add(canvas);
        var cardSprite = canvas.transform.Find("Card").GetComponent<Image>();
        Templates.SizeImage(cardSprite, Config.cardSizeBoard);
        // The sprite is instantiated from the UIPrefabs entry found by the card string, and the
        // card starts with zero alpha at the deck position.
        cardSprite.sprite = UnityEngine.Object.Instantiate(UIPrefabs.Find(card)) as Sprite;
        cardSprite.color = Constants.whiteNoAlpha;
        new Positioner(Config.deckPos, 0f).Set(cardSprite.transform);
        return cardSprite;
    }

    public override HCRunnable GetRunnable()
    {
        var tree = new HCRunSerial("GeDealBoard Serial Tree");
        // Player actions are cleared and a pause follows before any card moves.
        tree.FollowedBy(ClearPlayerActions());
        tree.FollowedBy(Wait(Config.postActionClearDealDur));
        switch (round)
        {
            case 2: // flop
                // Card strings come from the first hand of the latest cycle; the three flop cards
                // are created before DealFlop chains them.
                var f0 = GetCard(Table.i.latestCycle.hands[0].flop[0]);
                var f1 = GetCard(Table.i.latestCycle.hands[0].flop[1]);
                var f2 = GetCard(Table.i.latestCycle.hands[0].flop[2]);
                tree.FollowedBy(DealFlop(f0, f1, f2));
                break;
            case 3: // turn
                tree.FollowedBy(DealTurn(GetCard(Table.i.latestCycle.hands[0].turn)));
                break;
            case 4: // river
                tree.FollowedBy(DealRiver(GetCard(Table.i.latestCycle.hands[0].river)));
                break;
        }
        // Every round ends with the post-deal pause.
        tree.FollowedBy(Wait(Config.postDealDur));
        return tree;
    }
}


/// <summary>
/// Plays an emotion either for one seat or for the whole table, depending on user settings.
/// </summary>
public class GeEmote : GameEvent
{
    protected int seat;
    protected Emotion emotion;

    public GeEmote(int seat, Emotion emotion)
    {
        this.seat = seat;
        this.emotion = emotion;
    }

    public override HCRunnable GetRunnable()
    {
        // The wrapper is given Constants.minimalDuration, and the tree is built inside the
        // builder, which checks the user settings.
        return (new HCActionWrapper("GeEmote Wrapper", () => {
            var tree = new HCRunSerial("GeEmote Serial Tree");
            // An emotion with an empty n field produces an empty tree.
            if (emotion.n != string.Empty)
            {
                // A negative seat selects the crowd branch; otherwise the seat indexes
                // Table.i.players.
                if (seat >= 0) // this is a player emote request
                {
                    if (User.userSettings.showEmotions)
                    {
                        var player = Table.i.players[seat];
                        var runner = emotion.GetRunnable(player);
                        // A null runner from the emotion is skipped, leaving the tree empty.
                        if (runner != null)
                            tree.FollowedBy(runner);
                    }
                }
                else // this is a crowd emote request
                {
                    // A crowd emotion plays if crowd sounds are on, or if c is false and betting
                    // effects are on; for example, c true with crowd sounds off plays nothing,
                    // even with betting effects on.
                    if ((!emotion.c && User.userSettings.showBettingEffects) ||
                        User.userSettings.playCrowdSounds)
                    {
                        var runner = emotion.GetRunnable(Table.i);
                        if (runner != null)
                        {
                            // The pause after a crowd emotion is Config.postEmotionPlayDur when c
                            // is true and Config.postBoardEmotionDur otherwise.
                            var duration = emotion.c ? Config.postEmotionPlayDur : Config.postBoardEmotionDur;
                            tree.FollowedBy(runner);
                            tree.FollowedBy(Wait(duration));
                        }
                    }
                }
            }
            return tree;
        }, Constants.minimalDuration)).runner;
    }
}
