using System;
using UnityEngine;

public class Clip
{
    protected string frameSetName;   // name of the frameSet
    protected PlayerState beforeState;  // state change can happen before animation (will be unchanged if the player already in the required state)
    protected PlayerState afterState;   // state change can happen after animation (will be unchanged if the player needs to stay in the state he is in)

    public Clip(string frameSetName, PlayerState beforeState, PlayerState afterState)
    {
        this.frameSetName = frameSetName;
        this.beforeState = beforeState;
        this.afterState = afterState;
    }

    public static Clip playerWaitingCards = new Clip("CntrDnRest", PlayerState.waiting, PlayerState.unchanged);
    public static Clip playerWaitingNoCards = new Clip("CntrDnRestNoCards", PlayerState.waiting, PlayerState.unchanged);
    public static Clip playerActing = new Clip("CntrDnRest", PlayerState.acting, PlayerState.unchanged); // No clip yet...just use the waiting with cards
    public static Clip playerShowing = new Clip("CntrDnOpen", PlayerState.showing, PlayerState.unchanged);
    public static Clip playerFolding = new Clip("CntrDnFolding", PlayerState.unchanged, PlayerState.folded);
    public static Clip playerFolded = new Clip("CntrDnRestNoCards", PlayerState.unchanged, PlayerState.folded); // No folded clip...just used the waiting with no cards
    public static Clip playerPeeking = new Clip("Peek", PlayerState.acting, PlayerState.acting);
    public static Clip playerChecking = new Clip("Check", PlayerState.acting, PlayerState.acting);

    protected void HandleStateChanges(Player p, HCRunParallel parTree, PlayerState incomingState, PlayerState neededState)
    {
        // Only one transition is added per call, and only when the needed state differs from the
        // incoming one; unchanged, or a state already reached, adds nothing.
        if (neededState.s == PlayerState.folded.s && incomingState.s != PlayerState.folded.s)
            parTree.And(p.GetStateChangeRunnables(PlayerState.folded));
        else if (neededState.s == PlayerState.showing.s && incomingState.s != PlayerState.showing.s)
            parTree.And(p.GetStateChangeRunnables(PlayerState.showing));
        else if (neededState.s == PlayerState.waiting.s && incomingState.s != PlayerState.waiting.s)
            parTree.And(p.GetStateChangeRunnables(PlayerState.waiting));
        else if (neededState.s == PlayerState.acting.s && incomingState.s != PlayerState.acting.s)
            parTree.And(p.GetStateChangeRunnables(PlayerState.acting));
    }

    public HCRunnable GetRunnable(Player p)
    {
        // The tree is built inside the action, so the player's state is read when the clip starts
        // rather than when it is requested.
        HCActionWrapper aWrapper = new HCActionWrapper("Clip GetRunnable Wrapper: " + frameSetName, delegate()
        {
            HCRunSerial retTree = new HCRunSerial("Clip Serial Tree: " + frameSetName);
            HCRunParallel preParTree = new HCRunParallel("Clip Parallel Tree Before State");
            HCRunParallel postParTree = new HCRunParallel("Clip Parallel Tree After State");

            HandleStateChanges(p, preParTree, p.playerState, beforeState); // At the start, the players state is the incoming state
            retTree.FollowedBy(preParTree);

            // User players go through the state changes but get no sprite animation.
            if (!p.isUser)
                retTree.FollowedBy(new ClipPlayerHCAnimationV2(frameSetName, p));

            // When the clip leaves the state unchanged, the after-state step compares against the
            // player's current state; otherwise it assumes beforeState has already been applied by
            // the pre-tree.
            PlayerState currentState = (beforeState.s == PlayerState.unchanged.s) ? p.playerState : beforeState;
            HandleStateChanges(p, postParTree, currentState, afterState);
            retTree.FollowedBy(postParTree);
            return retTree;
        }, Constants.minimalDuration);

        return aWrapper.runner;
    }
}

/// <summary>
/// Animates the avatar image.
/// </summary>
public class ClipPlayerHCAnimationV2 : HCRunnable {

    protected string name;
    protected Player player;

    protected SpriteSeq[] ssArray;
    protected int ssIndex = 0;

    public ClipPlayerHCAnimationV2(string name, Player p) 
    {
        this.name = name;
        player = p;
        // Every sequence is reset for this player at construction, before the first Tick.
        ssArray = SingletonSerialize<HCAnimationSetup>.i.GetSpriteSeqList(p.avatarNum, name).ToArray();
        foreach (SpriteSeq ss in ssArray)
            ss.Reset(p);
    }

    public float totalFlexDuration
    {
        get
        {
            float flexDuration = 0;
            if (ssArray != null)
            {
                foreach (SpriteSeq ss in ssArray)
                    flexDuration += ss.flexDuration;
            }
            return flexDuration;
        }
    }

    public string Name()
    {
        return name;
    }

    /// <summary>
    /// Sum of the flex durations of all sequences; for example 0.5 and 1.2 give 1.7.
    /// </summary>
    public float TimeNeeded()
    { // not done like Tween, but it will provide a best estimate of duration.
        return totalFlexDuration;
    }

    // Note: A clip may have multiple FrameSets which is handled by this runner.  It will loop through each FrameSet and call Tick on it.
    public bool Tick()
    {
        try {
            // Steps to the next sequence before ticking, so a sequence is never ticked after it
            // reports Finished; the bounds check keeps ssIndex from moving past Length.
            if ( ssIndex < ssArray.Length && ssArray[ssIndex].Finished() ) ssIndex ++;
            if (player != null && ssArray != null && !player.isUser && ssIndex < ssArray.Length)
                ssArray[ssIndex].Tick();
        // Add try/catch so that we can notice when a Clip fails to animate (missing art, misspelled name?) and at least handle Finished and not cause
        // BlockingHCRunnable system to fail
        } catch (Exception e) {
            // Since these only run on the Server, we need to use "Info" for the System.Exception messages to appear in the Log as observable information.
            Log.InfoServer("Exception in ClipPlayerHCAnimationV2 " + name + ". Msg: " + e.Message + " at " + e.StackTrace);
            // Returning true makes a failing clip count as finished, so the runner chain that
            // waits on it keeps going.
            return true;
        }
        return Finished();
    }

    public bool Finished()
    { // See if all frameSets are finished
        // A missing player, no sequences, or a user player counts as finished at once, because
        // nothing is drawn for them.
        return ((player == null) || ssArray == null || ssArray.Length <= 0 || player.isUser || ssIndex >= ssArray.Length);
    }
}

/// <summary>
/// A serializable ClipRequest.
/// </summary>
public class ClipRequest
{
    #region LookAt
    public bool atHands { get { return la == 0; } }
    public bool atCards { get { return la == 1; } }
    public bool atPot { get { return la == 2; } }
    public bool atRobot { get { return la == 3; } }
    public bool atUser { get { return la == 4; } }

    /// <summary>
    /// Look target code from 0 to 4; any other value matches none of the flags above.
    /// </summary>
    public int la { get; set; } // lookAt
    #endregion

    #region angle
    public bool angNone { get { return an == 0; } }
    public bool angSoftL { get { return an == 1; } }
    public bool angSoftR { get { return an == 2; } }
    public bool angMediumL { get { return an == 3; } }
    public bool angMediumR { get { return an == 4; } }
    public bool angHardL { get { return an == 5; } }
    public bool angHardR { get { return an == 6; } }
    public bool angPeek { get { return an == 7; } }

    public int an { get; set; } // angle
    public int ex { get; set; }  // expression
    #endregion
    
    #region arms
    public bool expNeutral { get { return ex == 0; } }
    public bool expHappy { get { return ex == 1; } }
    public bool expAngry { get { return ex == 2; } }

    public bool armsFolded { get { return ap == 0; } }
    public bool armsSpread { get { return ap == 1; } }
    public bool armsThrowing1 { get { return ap == 2; } }
    public bool armsTemple1 { get { return ap == 3; } }
    public bool armsTemple2 { get { return ap == 4; } }
    public bool armsCheck { get { return ap == 5; } }

    /// <summary>
    /// Arm pose code from 0 to 5; 5 (check) is handled before any name is built.
    /// </summary>
    public int ap { get; set; } // arm pos
    #endregion

    public bool wc { get; set; }  // withCards
    public PlayerState bs { get; set; } // beforeState
    public PlayerState af { get; set; }  // afterState

    protected string bodySuffix;
    protected Clip clip;

    public ClipRequest()
    {
    }

    public string toString
    {
        get { return "lookAt: " + la + ", angle: " + an + ", expression: " + ex + ", armPos: " + ap + ", state: " + bs; }
    }

    public HCRunnable GetRunnable(Player p)
    {
        SetClip(p);
        return clip.GetRunnable(p);
    }

    public void SetClip(Player p)
    {
        // Peeking, checking and folding override every other field and use shared clips that
        // ignore bs and af.
        if (atCards && angPeek)
        {
            clip = Clip.playerPeeking;
            return;
        }
        if (armsCheck)
        {
            clip = Clip.playerChecking;
            return;
        }
        // af must not be null here, because it is dereferenced whenever neither earlier case
        // matched.
        if (af.s == PlayerState.folded.s)
        {
            clip = Clip.playerFolding;
            return;
        }
        string body = "CntrDn";
        string arms = "Rest";
        // Without a matching look value, body stays "CntrDn"; looking at a robot or user with no
        // angle gives "CntrMid".
        if (atHands || atCards) body = "CntrDn";
        else if (atPot) body = "CntrMid";
        else if (atRobot || atUser)
        {
            if (angNone) body = "CntrMid";
        }

        // Chairs past the middle of the table mirror left and right, so a soft-left look picks
        // "1qRUp" there and "1qLUp" on the other side; with an even playerCount, the chair equal
        // to half stays on the unmirrored side.
        if (p.chairNum > Constants.playerCount / 2)
        {
            if ((atRobot || atUser) && (angSoftL)) body = "1qRUp"; else
            if ((atRobot || atUser) && (angMediumL)) body = "2qRUp"; else
            if ((atRobot || atUser) && (angHardL)) body = "3qRUp"; else
            if ((atRobot || atUser) && (angSoftR)) body = "1qLUp"; else
            if ((atRobot || atUser) && (angMediumR)) body = "2qLUp"; else
            if ((atRobot || atUser) && (angHardR)) body = "3qLUp";
        }
        else
        {
            if ((atRobot || atUser) && (angSoftL)) body = "1qLUp"; else
            if ((atRobot || atUser) && (angMediumL)) body = "2qLUp"; else
            if ((atRobot || atUser) && (angHardL)) body = "3qLUp"; else
            if ((atRobot || atUser) && (angSoftR)) body = "1qRUp"; else
            if ((atRobot || atUser) && (angMediumR)) body = "2qRUp"; else
            if ((atRobot || atUser) && (angHardR)) body = "3qRUp";
        }

        if (armsFolded) arms = "Rest";
        else if (armsSpread) arms = "Open";
        else if (armsThrowing1) arms = "Push";
        else if (armsTemple1) arms = "Temple1";
        else if (armsTemple2) arms = "Temple2";

        // Any angle other than none combined with any arm pose other than folded replaces the body
        // chosen above with "CntrMid", so the quarter-turn names only survive with armsFolded
        // (e.g. angSoftL, ap 1 gives "CntrMidOpen").
        if (!angNone && !armsFolded) body = "CntrMid";

        string name = body + arms;
        // Rest and Push are the only frame sets that have card and no-card variants; every other
        // name is used as built.
        if (name == "CntrDnRest" && !wc) name = "CntrDnRestNoCards";
        else if (name == "CntrDnPush" && wc) name = "CntrDnPushWithCards";
        else if (name == "CntrDnPush" && !wc) name = "CntrDnPushNoCards";
        clip = new Clip(name, bs, af);
    }
}
