/*
 * Runs a loading curtain with a timeout, and a stack of Viewable overlays held in static fields.
 * ShowCurtain starts a timer that Update advances each frame. As the wait grows, Update turns on
 * stronger hints and at last drops the curtain and sends the player back to the lobby. AddOverlay
 * pushes an overlay, ResetAndShowOverlay replaces the whole stack and RemoveOverlay pops one.
 * After each change the top overlay is shown with the stack depth, and an empty stack is treated
 * as a dead end that leads back to the lobby. lastSeries records overlay names for the dead-end
 * log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneMgr : Singleton<SceneMgr> {
    /// <summary>
    /// Seconds the curtain has been up; ShowCurtain resets it to zero and Update advances it only
    /// while curtainUp is true.
    /// </summary>
    protected static float curtainUpTime;
    /// <summary>
    /// Runs when the curtain times out or the stack runs empty: it asks for the lobby again and
    /// shows it as a replacement; while the launcher is still getting the settings or signing the
    /// player in, the start begins again instead.
    /// </summary>
    protected static AfterMsg curtainKilled = () => {
        THS i = SingletonViewBase<THS>.i;
        if (i.launcher.CurrStateIs(LaunchStates.Initializing) || i.launcher.CurrStateIs(LaunchStates.SigningIn)) i.launcher.Begin();
        else i.StartCoroutine(Api.Lobby(Success.showLobby(), Failure.msgAndRetryLobby));
    };

    public GameObject stillWorking;
    public GameObject bitMore;

    /// <summary>
    /// Only the top entry is visible; CurrentDepth reports the count, so the first overlay pushed
    /// becomes visible at depth 1.
    /// </summary>
    protected static Stack<Viewable> overlays = new Stack<Viewable>();
    protected static bool splashUp = true;
    /// <summary>
    /// Overlay names joined by commas since the last reset: ResetAndShowOverlay(A) then
    /// AddOverlay(B) gives "A, B"; after RemoveAllOverlays, AddOverlay(C) gives ", C".
    /// </summary>
    protected static string lastSeries = string.Empty;
    public static long lastCancellationMillis = 0;

    protected static Viewable CurrentOverlay() {
        if (overlays.Count < 1) return null;
        return overlays.Peek();
    }

    #region curtain
    public static bool curtainUp { get; set; }
    public static int CurrentDepth() {
        return overlays.Count;
    }
    
    public void Update() {
        if (curtainUp) {
            curtainUpTime += Time.deltaTime;
            // The thresholds are tested from the longest down, so only one branch runs per frame;
            // past revealCurtainSeconds the curtain is hidden, which stops the counting, and the
            // timeout message gets curtainKilled as its follow-up.
            if (curtainUpTime > Config.revealCurtainSeconds) {
                lastCancellationMillis = Utils.NowMillis() + 100;
                if (User.gs != null && User.gs.logCurtainMsg) {
                    Log.DebugServer("SceneMgr needs to hide the curtain and go to lobby because we've waited too long");
                }
                SceneMgr.HideCurtain();
                MessageForm.ShowSystemMessage("Sorry, but we're not getting a response from our servers. Please check your network connection and press okay.\n\nWe'll take you back to the Lobby, where you can resume.\n\nIf the problem continues, maybe try exiting the game and waiting a few minutes. Also, please check that you have a strong signal or network connection.", SceneMgr.curtainKilled);
            } else if (curtainUpTime > Config.bitMoreCurtainSeconds) {
                stillWorking.SetActive(false);
                bitMore.SetActive(true);
            } else if (curtainUpTime > Config.stillWorkingCurtainSeconds) {
                stillWorking.SetActive(true);
            }
        }
    }

    public static bool IsSplashUp() {
        return splashUp;
    }

    public static void DestroySplash() {
        // The flag means the splash object is destroyed only once, however often this is called.
        if (splashUp) {
            UnityEngine.Object.Destroy(SingletonViewBase<THS>.i.splash.gameObject);
            splashUp = false;
        }
    }

    public static void ShowCurtain() {
        // Both hints are cleared and the timer restarted, so a new wait starts from zero even if
        // the curtain was already up.
        Singleton<SceneMgr>.i.stillWorking.SetActive(false);
        Singleton<SceneMgr>.i.bitMore.SetActive(false);
        SingletonViewBase<THS>.i.curtain.SetActive(true);
        curtainUp = true;
        curtainUpTime = 0f;
    }

    public static void HideCurtain() {
        SingletonViewBase<THS>.i.curtain.SetActive(false);
        curtainUp = false;
    }
    #endregion curtain

    #region scene_mgt

    public static void ShowTable( TimelineNewsBundle nb = null, bool asOverlay = false ) {
        // As an overlay the table stacks over the current scene; otherwise the stack is cleared
        // and the table becomes its only entry.
        if (asOverlay) AddOverlay(Table.i);
        else ResetAndShowOverlay(Table.i);
        if (nb != null) Table.i.PlayTimeline(nb);
        DestroySplash();
        HideCurtain();
    }

    public static void AddOverlay(Viewable scene) {
        // The previous top is hidden, not removed, so it can be shown again when this overlay is
        // popped.
        if (CurrentOverlay() != null) CurrentOverlay().BecomeInvisible();
        lastSeries = lastSeries + ", " + scene.Name();
        overlays.Push(scene);
        RevealNext();
    }

    public static void ResetAndShowOverlay(Viewable scene) {
        RemoveAllOverlays();
        lastSeries = scene.Name();
        overlays.Push(scene);
        RevealNext();
    }

    protected static void RevealNext() {
        DestroySplash();
        HideCurtain();
        // The depth is the stack count after the push, e.g. 3 when two overlays lie below.
        if (CurrentOverlay() != null) CurrentOverlay().BecomeVisible(CurrentDepth());
        else {
            Log.DebugServer("SceneMgr.RevealNext dead end encountered. LastSeries was " + lastSeries);
            MessageForm.ShowSystemMessage("Sorry, but we've encountered an unexpected problem. We'll do our best to get you on track now.", SceneMgr.curtainKilled, false);
        }
    }

    /// <summary>
    /// Yields one frame before showing the new top; unlike RevealNext, it does not hide the
    /// curtain.
    /// </summary>
    protected static IEnumerator RevealNextThreaded() {
        yield return null;
        DestroySplash();
        if (Debug.isDebugBuild) Debug.Log("LastSeries was " + lastSeries);
        if (CurrentOverlay() != null) CurrentOverlay().BecomeVisible(CurrentDepth());
        else {
            Log.DebugServer("SceneMgr.RevealNextThreaded dead end encountered. LastSeries was " + lastSeries);
            MessageForm.ShowSystemMessage("Sorry, but we've encountered an unexpected problem. We'll do our best to get you on track now.", SceneMgr.curtainKilled, false);
        }
    }

    protected static void HideCurrent() {
        if (CurrentOverlay() != null) CurrentOverlay().BecomeInvisible();
    }

    /// <summary>
    /// Popping an empty stack shows the main menu instead of revealing anything.
    /// </summary>
    public static void RemoveOverlay() {
        Viewable v = overlays.Count > 0 ? overlays.Pop() : null;
        if (v != null) {
            v.Remove();
            // The reveal runs as a coroutine on the THS instance, so the new top becomes visible
            // on a later frame.
            SingletonViewBase<THS>.i.StartCoroutine(RevealNextThreaded());
        } else MessageForm.ShowMessageOfType((int)MessageType.mainMenu, "{}", null, false);
    }

    public static void RemoveAllOverlays() {
        // Pops and removes overlays from the top down until the stack is empty; nothing is
        // revealed here, and ResetAndShowOverlay pushes and reveals the replacement itself.
        for (int i = overlays.Count; i > 0; i--) {
            Viewable v = overlays.Pop();
            v.Remove();
        }
        lastSeries = String.Empty;
    }
    #endregion scene_mgt
}
