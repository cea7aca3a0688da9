/*
 * Builds and runs the on-screen presence of one poker seat: avatar, name, knob, spotlight, chip
 * stack and bankroll, action text, speech bubble and hole cards. Each widget comes from a canvas
 * template and is placed around the table ellipse by chair number. The constructor creates these
 * widgets once. UpdateForNewCycle and ResetForNewCycle reuse them each cycle and rebuild only the
 * hole cards and hidden-camera cards. Chair 0 is the user, who gets no avatar, name or knob, so
 * the methods that touch those check isUser or null first. Most visual transitions come back as
 * HCRunnable trees for a caller to run, rather than being applied on the spot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Player
{
    /// <summary>
    /// Created only for non-user chairs, so it stays null for chair 0; ShowKnob and HideKnob depend
    /// on that null check.
    /// </summary>
    protected GameObject knob;

    /// <summary>
    /// Setup order matters. SetupStack must run before stack or priorWinLoss are touched, because
    /// both properties go through moneyView. SetupActionText and SetupSpeech must come before
    /// ResetForNewCycle, which clears the action text and resets the speech bubble. holeCards needs
    /// at least two entries.
    /// </summary>
    public Player(int avatarNum, string firstName, string lastName, int seat, int chairNum, int stack,
                  int priorWinLoss, string[] holeCards)
    {
        this.avatarNum = avatarNum;
        name = firstName + " " + lastName;
        this.seat = seat;
        isUser = chairNum == 0;
        this.chairNum = chairNum;
        playerState = PlayerState.waiting;
        SetupStack(stack);
        // A player is alive with chips, or in any series that is not an elimination series. For
        // example, a stack of 0 in an elimination series leaves the player dead, and
        // ResetForNewCycle then hides their money and avatar.
        isAlive = stack > 0 || !Table.i.latestCycle.series.isElimination;
        this.priorWinLoss = priorWinLoss;
        if (!isUser) SetupAvatar();
        SetupSpotlight();
        if (!isUser)
        {
            Vector2 namePos = Table.i.NamePos(chairNum);
            // The name faces along the ellipse normal at its position, turned an extra 180 degrees
            // for chairs in the below range.
            float nameNormal = Table.i.ell.RadiansToBottomAngle(Table.i.ell.NormalRadiansOfPoint(namePos)) + (below ? 180 : 0);
            Canvas c = Templates.MakeCanvas("playerNameCanvas", "Chair " + chairNum + " player name");
            Table.i.seriesTrash.Add(c);
            nameText = c.transform.Find("Player Name Text").GetComponent<TextMeshProUGUI>();
            nameText.text = name;
            new Positioner(namePos, nameNormal).Set(nameText.transform);
            knob = Templates.MakeCanvas("knobCanvas", "Chair " + chairNum + " knob").gameObject;
            Image knobImage = knob.GetComponent<Knob>().knobImage;
            Table.i.seriesTrash.Add(knob);
            // The knob shares the name's position but keeps rotation 0, and it stays hidden until
            // ShowKnob is called.
            new Positioner(namePos, 0).Set(knobImage.transform);
            knob.SetActive(false);
        }
        SetupActionText();
        SetupSpeech();
        ResetForNewCycle(new Card(holeCards[0]), new Card(holeCards[1]));
    }

    public int avatarNum { get; protected set; }
    public string name { get; protected set; }
    public int seat { get; protected set; }

    /// <summary>
    /// Reads and writes go straight to moneyView, so this is only usable after SetupStack has
    /// created it.
    /// </summary>
    public int stack
    {
        get { return moneyView.amt; }
        set { moneyView.SetAmount(value); }
    }

    /// <summary>
    /// Also backed by moneyView, as its net value.
    /// </summary>
    public int priorWinLoss
    {
        get { return moneyView.net; }
        set { moneyView.SetNet(value); }
    }

    public bool isUser { get; set; }
    public bool isAlive { get; set; }
    public TextMeshProUGUI actionText { get; protected set; }
    public TextMeshProUGUI nameText { get; protected set; }
    public bool cardsExposed { get; protected set; }
    public Image playerImage { get; protected set; }
    public Light playerSpotlight { get; protected set; }
    public int chairNum { get; protected set; }
    public CardImage[] holeImages { get; protected set; }
    public HiddenCamCards hiddenCamCards { get; protected set; }
    public MoneyView moneyView { get; protected set; }
    public SpeechView speechView { get; protected set; }

    /// <summary>
    /// Chairs 3 through 6 inclusive count as above. Every other chair is below, including the
    /// user's chair 0; for example, chair 5 is above and chair 1 is below. The split flips text
    /// rotations and alignments elsewhere.
    /// </summary>
    public bool above
    {
        get { return chairNum >= 3 && chairNum <= 6; }
    }

    public bool below
    {
        get { return !above; }
    }

    public PlayerState playerState { get; protected set; }

    /// <summary>
    /// Only the folded state counts as out. States are compared by their s member, not by
    /// reference.
    /// </summary>
    public bool isOut
    {
        get { return playerState.s == PlayerState.folded.s; }
    }

    /// <summary>
    /// isAlive is recomputed from newStack before the stack is written, so the liveness test uses
    /// the incoming amount.
    /// </summary>
    public void UpdateForNewCycle(int newSeat, int newStack, int newPriorWinLoss, Card newHole0, Card newHole1)
    {
        isAlive = newStack > 0 || !Table.i.latestCycle.series.isElimination;
        seat = newSeat;
        stack = newStack;
        priorWinLoss = newPriorWinLoss;
        ResetForNewCycle(newHole0, newHole1);
    }
        
    /// <summary>
    /// Shared by the constructor and UpdateForNewCycle. Live players are moved to the virgin state.
    /// Dead players keep their previous state, have their money view hidden and, unless they are
    /// the user, have their avatar deactivated.
    /// </summary>
    protected void ResetForNewCycle(Card hole0, Card hole1)
    {
        SetActionText(string.Empty);
        moneyView.SetAmount(stack);
        SetupHoleCards(hole0, hole1);
        SetupHiddenCamCards(hole0, hole1);
        speechView.ResetToEmptyAndHidden();
        if (!isAlive) moneyView.Hide();
        else moneyView.Show();
        speechView.Hide();
        HideKnob();
        if (isAlive) ChangeState(PlayerState.virgin);
        else if (!isUser) playerImage.gameObject.SetActive(false);
    }

    protected void SetupAvatar()
    {
        Table t = Table.i;
        // The avatar sits at the chair's ellipse point plus an offset of Config.avatarOffset along
        // that chair's direction.
        Vector2 avatarPos = t.ell.Point(chairNum) + t.ell.PointOffset(chairNum, Config.avatarOffset);
        float avatarNormal = Table.i.ell.RadiansToBottomAngle(Table.i.ell.NormalRadiansOfPoint(avatarPos));
        Canvas c = Templates.MakeCanvas("playerImageCanvas", "Chair " + chairNum + " player image");
        Table.i.seriesTrash.Add(c);       
        playerImage = c.transform.Find("Player Image").GetComponent<Image>();
        playerImage.sprite = SingletonSerialize<HCAnimationSetup>.i.RestBodySprite(avatarNum);
        // Chairs 5 and up are mirrored by a 180 degree turn about the Y axis, and the normal is
        // negated to match. For example, chair 7 is flipped and chair 2 is not.
        if (chairNum > 4)
        {
            playerImage.transform.Rotate(new Vector3(0, 180.0f, 0));
            avatarNormal *= -1f;
        }
        new Positioner(avatarPos, avatarNormal).Set(playerImage.transform);
    }

    protected void SetupSpotlight()
    {
        Table t = Table.i;
        Vector2 avatarPos = t.ell.Point(chairNum) + t.ell.PointOffset(chairNum, Config.avatarOffset);
        Canvas c = Templates.MakeCanvas("playerSpotlightCanvas", "Chair " + chairNum + " player spotlight");
        playerSpotlight = c.transform.Find("Player Spotlight").GetComponent<Light>();
        float angle = playerSpotlight.transform.localPosition.z;
        Table.i.seriesTrash.Add(c);
        new Positioner(avatarPos, 0).Set(playerSpotlight.transform, angle);      
    }

    protected void SetupActionText()
    {
        Ellipse ell = Table.i.ell;
        // The user's text uses a fixed Config position; other chairs get TextPos, which is also
        // given the below flag.
        Vector2 actionPos = isUser ? Config.userTextPos : Table.i.TextPos(chairNum, below);
        float r = ell.Rotation(chairNum) + (below ? 180 : 0);
        // Below seats align text to the top and above seats to the bottom. This pairs with
        // AppendActionText, which adds the newest line at that same edge.
        TextAlignmentOptions align = below ? TextAlignmentOptions.Top : TextAlignmentOptions.Bottom;
        string cName = below ? "playerActionCanvasBelow" : "playerActionCanvasAbove";
        Canvas c = Templates.MakeCanvas(cName, "Chair " + chairNum + " player action");
        Table.i.seriesTrash.Add(c);
        actionText = c.transform.Find("Player Action Text").GetComponent<TextMeshProUGUI>();
        new Positioner(actionPos, r).Set(actionText.transform);
        actionText.alignment = align;
    }
    
    protected void SetupSpeech()
    {
        Table t = Table.i;
        Ellipse ell = t.ell;
        Vector2 speechCenter = t.SpeechPos(chairNum);
        float speechNormal = ell.RadiansToBottomAngle(ell.NormalRadiansOfPoint(speechCenter)) + 
            (below ? 180 : 0);
        // SpeechView builds its own canvas from this position and normal.
        speechView = new SpeechView(string.Empty, new Positioner(speechCenter, speechNormal), chairNum);
    }

    protected void SetupHoleCards(Card hole0, Card hole1)
    {
        // Images from the previous cycle are destroyed before new ones are made; on the first call
        // holeImages is still null.
        if ( holeImages != null )
        {
            holeImages[0].Destroy();
            holeImages[1].Destroy();
        }
        Table t = Table.i;
        Ellipse ell = t.ell;
        // In hidden camera mode, other players' cards use the exposed size for both faces.
        Vector2 uprightCardSize = t.frame.hiddenCamMode ? Config.exposedCardSize : Config.cardSizePlayerUp;
        Vector2 downrightCardSize = t.frame.hiddenCamMode ? Config.exposedCardSize : Config.cardSizePlayerDown;
        holeImages = new CardImage[2];
        Vector2 hole0pos = t.HolePos(chairNum, 0);
        Vector2 hole1pos = t.HolePos(chairNum, 1);
        float hole0normal = ell.RadiansToBottomAngle(ell.NormalRadiansOfPoint(hole0pos));
        float hole1normal = ell.RadiansToBottomAngle(ell.NormalRadiansOfPoint(hole1pos));
        // The user's cards use fixed Config positions with rotation 0 and one size for both faces.
        // They start tinted with waitingColor.
        if ( isUser )
        {
            holeImages[0] = new CardImage(hole0, new Positioner(Config.userHole1Pos, 0),
                                          Config.cardSizeUser, Config.cardSizeUser, chairNum, "cardCanvas");
            holeImages[1] = new CardImage(hole1, new Positioner(Config.userHole2Pos, 0),
                                          Config.cardSizeUser, Config.cardSizeUser, chairNum, "cardCanvas");
            holeImages[0].cardImage.color = Constants.waitingColor;
            holeImages[1].cardImage.color = Constants.waitingColor;
        }
        else
        {
            holeImages[0] = new CardImage(hole0, new Positioner(hole0pos, hole0normal),
                                          uprightCardSize, downrightCardSize, chairNum, "cardCanvas");
            holeImages[1] = new CardImage(hole1, new Positioner(hole1pos, hole1normal),
                                          uprightCardSize, downrightCardSize, chairNum, "cardCanvas");
        }
    }

    protected void SetupHiddenCamCards(Card hole0, Card hole1)
    {
        // Rebuilt every cycle: any previous set is destroyed and cleared before the replacement is
        // created.
        if (hiddenCamCards != null)
        {
            hiddenCamCards.Destroy();
            hiddenCamCards = null;
        }
        hiddenCamCards = new HiddenCamCards(hole0, hole1, chairNum);
    }

    public void ShowHiddenCamCards()
    {
        if (hiddenCamCards != null)
        {
            hiddenCamCards.Show();
        }
    }

    public void HideHiddenCamCards()
    {
        if (hiddenCamCards != null)
        {
            hiddenCamCards.Hide();
        }
    }

    public void ShowKnob()
    {
        if (knob != null)
        {
            knob.SetActive(true);
        }
    }

    public void HideKnob()
    {
        if (knob != null)
        {
            knob.SetActive(false);
        }
    }

    /// <summary>
    /// The parameter shadows the stack property; it is the opening amount handed to the new
    /// MoneyView.
    /// </summary>
    protected void SetupStack(int stack)
    {
        Table t = Table.i;
        Ellipse ell = t.ell;
        Vector2 bankrollPos;
        Vector2 stackPos;
        if ( isUser )
        {
            bankrollPos = Config.userBankrollPos;
            stackPos = Config.userChipPos;
        }
        else
        {
            bankrollPos = t.StackPos(chairNum);
            stackPos = t.ChipPos(chairNum);
        }
        // Only the bankroll text gets the extra 180 degrees for below seats; the chip stack keeps
        // the plain ellipse rotation.
        float bankrollNormal = ell.Rotation(chairNum) + (below ? 180 : 0);
        float stackNormal = ell.Rotation(chairNum);
        moneyView = new MoneyView(stack, new Positioner(stackPos, stackNormal), 
                                  new Positioner(bankrollPos, bankrollNormal), chairNum);
    }

    /// <summary>
    /// Records the state at once with no visual change; GetStateChangeRunnables pairs it with the
    /// matching fades.
    /// </summary>
    public void ChangeState(PlayerState newState)
    {
        playerState = newState;
    }

    public void Gain(int delta)
    {
        moneyView.Gain(delta);
    }

    public void Lose(int delta)
    {
        moneyView.Lose(delta);
    }

    public HCRunnable AnimationRunnable(ClipRequest cr)
    {
        return cr.GetRunnable(this);
    }
    
    public HCRunnable AnimationRunnable(Clip c)
    {
        return c.GetRunnable(this);
    }
    
    /// <summary>
    /// cardsExposed reflects only the latest call. Showing card 0 face up and then card 1 face down
    /// leaves it false, and RunAnimationReset reads it when choosing between the showing and acting
    /// clips.
    /// </summary>
    public void ShowHoleCards(int hole, bool exposed, Color tint)
    {
        holeImages[hole].cardImage.color = tint;
        if ( exposed ) holeImages[hole].ShowUp();
        else holeImages[hole].ShowDown();
        cardsExposed = exposed;
    }

    public void ShowOneHoleCard(string cardName)
    {
        // Any name that does not match card 0 selects card 1, even one that matches neither card.
        // For example, passing card 0's name shows card 0 up and card 1 down, and passing any
        // other name does the reverse. Both cards get activeColor.
        int correctIndex = holeImages[0].card.c == cardName ? 0 : 1;
        int incorrectIndex = correctIndex == 0 ? 1 : 0;
        holeImages[correctIndex].cardImage.color = Constants.activeColor;
        holeImages[correctIndex].ShowUp();
        holeImages[incorrectIndex].cardImage.color = Constants.activeColor;
        holeImages[incorrectIndex].ShowDown();
    }

    /// <summary>
    /// Hides both images without destroying them, so a later ShowUp or ShowDown can bring them
    /// back.
    /// </summary>
    protected void PreventCardsFromAppearing()
    {
        holeImages[0].Hide();
        holeImages[1].Hide();
    }

    /// <summary>
    /// Only ever shows. At the end of a cycle, or for a dead player, it leaves the widgets as they
    /// are rather than hiding them.
    /// </summary>
    public void ShowMoneyAndName(bool endOfCycle)
    {
        if ( !endOfCycle && isAlive )
        {
            moneyView.Show();
            if ( nameText != null ) nameText.gameObject.SetActive(true);
        }
    }

    public void ShowSpeech(string words)
    {
        speechView.Show(words);
    }

    public void HideSpeech()
    {
        speechView.Hide();
    }

    public void DisplayActionText()
    {
        actionText.gameObject.SetActive(true);
    }

    public void SetActionText(string msg)
    {
        actionText.gameObject.SetActive(true);
        actionText.text = msg;
    }

    public void AppendActionText(string msg)
    {
        actionText.gameObject.SetActive(true);
        // The newline is added only when both the old text and msg are non-empty. For example, an
        // above seat with text "Bet" given "Call" ends with "Bet\nCall", while a below seat gets
        // "Call\nBet".
        string nextLine = msg == String.Empty || actionText.text == String.Empty ? string.Empty : "\n";
        if ( above ) actionText.text = actionText.text + nextLine + msg;
        else actionText.text = msg + nextLine + actionText.text;
    }

    /// <summary>
    /// This builds the steps for a state change in order. The first step records the new state, and
    /// the rest run only on a real transition. The comparisons use playerState before that first
    /// step runs, so the old state decides which branch is taken. Folded, showing, waiting and acting
    /// each get their own fade set. Any other state, or a repeat of the current state, only records
    /// the state.
    /// </summary>
    public HCRunnable[] GetStateChangeRunnables(PlayerState newState)
    {
        List<HCRunnable> tree = new List<HCRunnable>();
        tree.Add(new HCActionDelegate("Change State", () => { ChangeState(newState); }).runner);
        if (newState.s == PlayerState.folded.s && playerState.s != PlayerState.folded.s)
        {
            tree.Add(RunFadeStackOut());
            // nameText is null for the user, so only other players' names are dimmed.
            if ( nameText != null ) tree.Add(RunDimName());
            tree.Add(RunPlayerTransparent());
            if ( Table.i.frame.hiddenCamMode ) tree.Add(RunHideHiddenCamCards());
            tree.Add(RunDimSpotlight());
        }
        else if (newState.s == PlayerState.showing.s && playerState.s != PlayerState.showing.s)
        {
            tree.Add(RunPlayerBright());
            tree.Add(RunBrightenSpotlight());
            // Only the user's own hole cards are dimmed here; other players rely on the avatar
            // fade.
            if (isUser) tree.Add(RunCardsDim());
            if ( Table.i.frame.hiddenCamMode ) tree.Add(RunHideHiddenCamCards());
        }
        else if (newState.s == PlayerState.waiting.s && playerState.s != PlayerState.waiting.s)
        {
            tree.Add(RunPlayerDim());
            tree.Add(RunDimSpotlight());
            if (isUser) tree.Add(RunCardsDim());
            if ( Table.i.frame.hiddenCamMode ) tree.Add(RunHideHiddenCamCards());
        }
        else if (newState.s == PlayerState.acting.s && playerState.s != PlayerState.acting.s)
        {
            // The user brightens their own cards and spotlight. Other players brighten their
            // avatar and spotlight and, in hidden camera mode, first reveal their hidden-camera
            // cards.
            if (isUser)
            {
                tree.Add(RunCardsBright());
                tree.Add(RunBrightenSpotlight());
            }
            else
            {
                if (Table.i.frame.hiddenCamMode) tree.Add(RunShowHiddenCamCards());
                tree.Add(RunPlayerBright());
                tree.Add(RunBrightenSpotlight());
            }
        }

        return tree.ToArray();
    }

    public HCRunnable RunAnimationReset(int phase)
    {
        // The tree is built inside the lambda given to HCActionWrapper, so isAlive, isOut and
        // cardsExposed are read when that lambda runs, not when RunAnimationReset is called.
        HCActionWrapper wrapper = new HCActionWrapper("RunAnimationReset Wrapper", () =>
        {
            HCRunParallel tree = new HCRunParallel("Run Animation Reset Parallel Tree");
            if ( Table.i.frame.hiddenCamMode ) tree.And(RunHideHiddenCamCards());
            if (isAlive)
            {
                // Branches are tested in order. For a live player, phase 0 always restores the
                // waiting pose and widgets. In any other phase a folded player gets the folded
                // clip first, so phase 3 with a folded player plays playerFolded, not
                // playerWaitingCards.
                if (phase == 0)
                {
                    tree.And(Clip.playerWaitingNoCards.GetRunnable(this));
                    tree.And(RunRestoreWidgetAlphas());
                    tree.And(RunHideHoleCards());
                    tree.And(RunFadeStackIn());
                    if (!isUser) tree.And(RunBrightenName());
                    tree.And(RunDimSpotlight());
                }
                else if (isOut)
                {
                    tree.And(Clip.playerFolded.GetRunnable(this));
                }
                else if (phase == 3)
                {
                    tree.And(Clip.playerWaitingCards.GetRunnable(this));
                }
                else if (phase == 4)
                {
                    tree.And(Clip.playerWaitingNoCards.GetRunnable(this));
                }
                else if (cardsExposed)
                {
                    tree.And(Clip.playerShowing.GetRunnable(this));
                }
                else
                {
                    tree.And(Clip.playerActing.GetRunnable(this));
                }
            }
            else
            {
                // Dead players only have their cards hidden and their spotlight dimmed; no avatar
                // clip is played.
                tree.And(RunHideHoleCards());
                tree.And(RunDimSpotlight());
            }

            return tree;
        }, Constants.minimalDuration);
        return wrapper.runner;
    }

    /// <summary>
    /// The text is appended when the runner executes, using the above or below order from
    /// AppendActionText.
    /// </summary>
    public HCRunnable RunShowAction(string msg)
    {
        return new HCActionDelegate("Run Show Action",
            () => { AppendActionText(msg); })
            .runner;
    }

    public HCRunnable RunShowSpeech(string msg)
    {
        return new HCActionDelegate("Run Show Speech",
            () => { ShowSpeech(msg); })
            .runner;
    }

    public HCRunnable RunSetActionText(string msg)
    {
        return new HCActionDelegate("Set Action Text",
            () => { SetActionText(msg); })
            .runner;
    }

    public HCRunnable RunHideSpeech()
    {
        return new HCActionDelegate("Hide Speech",
            () => { HideSpeech(); })
            .runner;
    }

    /// <summary>
    /// Reactivates the name and resets the name, action and money colours to their Config starting
    /// values, undoing the fades applied on folding.
    /// </summary>
    protected HCRunnable RunRestoreWidgetAlphas()
    {
        return new HCActionDelegate("Restore Widget Alphas",
            () =>
            {
                if ( nameText != null )
                {
                    nameText.gameObject.SetActive(true);
                    nameText.color = Config.nameTextColor;
                }
                actionText.color = Config.actionTextColor;
                moneyView.RestoreStartingAlphas();
            })
            .runner;
    }

    protected HCRunnable RunPlayerTransparent()
    {
        // The user has no avatar image, so a null action stands in and playerImage is never
        // touched. RunPlayerDim and RunPlayerBright use the same guard.
        if ( isUser ) return new HCActionNull().runner;
        return new HCActionColorImage("PlayerTransparent Color", Constants.transparentColor, Config.avatarFadeDur)
            .Runner(playerImage, 1);
    }

    protected HCRunnable RunPlayerDim()
    {
        if ( isUser ) return new HCActionNull().runner;
        return new HCActionColorImage("PlayerDim Color", Constants.waitingColor, Config.avatarFadeDur)
            .Runner(playerImage, 1);
    }

    protected HCRunnable RunPlayerBright()
    {
        if ( isUser ) return new HCActionNull().runner;
        return new HCActionColorImage("PlayerBright Color", Color.white, Config.avatarFadeDur)
            .Runner(playerImage, 1);
    }

    /// <summary>
    /// Both cards fade in parallel over the minimal duration, so holeImages must already exist when
    /// this is built.
    /// </summary>
    public HCRunnable RunCardsDim()
    {
        HCRunParallel tree = new HCRunParallel("Cards Dim Parallel Tree");
        tree.And(new HCActionColorImage("RunCardsDim", Constants.waitingColor, Constants.minimalDuration)
                     .Runner(holeImages[0].cardImage, 1));
        tree.And(new HCActionColorImage("RunCardsDim", Constants.waitingColor, Constants.minimalDuration)
                     .Runner(holeImages[1].cardImage, 1));
        return tree;
    }

    protected HCRunnable RunCardsBright()
    {
        HCRunParallel tree = new HCRunParallel("Cards Bright Parallel Tree");
        tree.And(new HCActionColorImage("RunCardsBright", Color.white, Constants.minimalDuration)
                     .Runner(holeImages[0].cardImage, 1));
        tree.And(new HCActionColorImage("RunCardsBright", Color.white, Constants.minimalDuration)
                     .Runner(holeImages[1].cardImage, 1));
        return tree;
    }

    public HCRunnable RunHideHoleCards()
    {
        // Hiding happens only when the runner executes, through PreventCardsFromAppearing.
        return new HCActionDelegate("Hide Hole Cards", PreventCardsFromAppearing).runner;
    }

    public HCRunnable RunShowOneHoleCard(string cardName)
    {
        HCRunParallel tree = new HCRunParallel("Show One Hole Card Parallel Tree");
        // A parallel tree holding a single step, so it can be combined like the other card
        // runners.
        tree.And(new HCActionDelegate("Show Hole Card", () => { ShowOneHoleCard(cardName); }).runner);
        return tree;
    }

    public HCRunnable RunShowHoleCards()
    {
        HCRunParallel tree = new HCRunParallel("Show Hole Cards Parallel Tree");
        // Both cards go face up with activeColor, which leaves cardsExposed true.
        tree.And(new HCActionDelegate("Show Hole 0", () => { ShowHoleCards(0, true, Constants.activeColor); }).runner);
        tree.And(new HCActionDelegate("Show Hole 1", () => { ShowHoleCards(1, true, Constants.activeColor); }).runner);
        return tree;
    }

    protected HCRunnable RunFadeStackOut()
    {
        HCRunParallel tree = new HCRunParallel("Fade Out Stack and Bankroll Parallel Tree");
        // The chip stacks fade to fadedBankrollAlpha while the bankroll text is deactivated, both
        // in parallel.
        tree.And(new HCActionFadeImage("Fade Stack Out", Config.fadedBankrollAlpha, Config.stackFadeDur)
                     .Runner(moneyView.chipStacks, 1));
        tree.And(new HCActionDeactivate().Runner(moneyView.bankrollText.gameObject, 1));
        return tree;
    }

    protected HCRunnable RunFadeStackIn()
    {
        HCRunParallel tree = new HCRunParallel("Fade In and Bankroll Parallel Tree");
        // The reverse of RunFadeStackOut: the chips fade back to full alpha and the bankroll text
        // is reactivated.
        tree.And(new HCActionFadeImage("Fade Stack In", 1, Config.stackFadeDur)
                     .Runner(moneyView.chipStacks, 1));
        tree.And(new HCActionActivate().Runner(moneyView.bankrollText.gameObject, 1));
        return tree;
    }

    public HCRunnable RunDimSpotlight()
    {
        // Spotlight fades reuse stackFadeDur, so they stay in step with the stack fades.
        return new HCActionFadeLight("Dim Spotlight", 0, Config.stackFadeDur).Runner(playerSpotlight, 1);
    }

    protected HCRunnable RunBrightenSpotlight()
    {
        return new HCActionFadeLight("Brighten Spotlight", 5, Config.stackFadeDur).Runner(playerSpotlight, 1);
    }

    protected HCRunnable RunDimName()
    {
        // Callers only build this when nameText exists, since it targets the name text directly.
        return new HCActionFadeText("Dim Name", 0.18f, Config.stackFadeDur).Runner(nameText, 1);
    }

    protected HCRunnable RunBrightenName()
    {
        return new HCActionFadeText("Brighten Name", 1, Config.stackFadeDur).Runner(nameText, 1);
    }

    protected HCRunnable RunHideHiddenCamCards()
    {
        // Like the other delegates here, this defers the call until the runner executes.
        return new HCActionDelegate("Hide Hidden Cam Cards", () => { HideHiddenCamCards(); }).runner;
    }

    protected HCRunnable RunShowHiddenCamCards()
    {
        return new HCActionDelegate("Show Hidden Cam Cards", () => { ShowHiddenCamCards(); }).runner;
    }
}
