// SceneMgr's overlay stack and loading curtain, and the interface defaults that style what the forms
// build.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

namespace Rules;

public class SceneMgrTests
{
    public SceneMgrTests()
    {
        // Every test begins from an empty overlay stack in a freshly loaded shell.
        GameScene.Reset();
        GameScene.LoadShell();
    }

    static MessageForm Msg(string text)
    {
        return new MsgBasic { msg = text }.MakeMessageForm();
    }

    [Fact]
    public void OverlayHidesTheTopAndItsRemovalRevealsItNextFrame()
    {
        MessageForm first = Msg("First notice"), second = Msg("Second notice");
        bool afterRan = false;
        MessageForm.ShowMessageForm(first, null, false);
        // The last argument, true, puts second on top of first as an overlay, and first is hidden
        // without being destroyed.
        MessageForm.ShowMessageForm(second, () => afterRan = true, true);
        Assert.Equal(2, SceneMgr.CurrentDepth());
        Assert.False(first.window.gameObject.activeSelf);
        Assert.True(second.window.gameObject.activeSelf);

        // Pressing okay runs the after-callback and pops the overlay at once. The form underneath
        // only reappears on the next frame, which is why the test needs a step before first shows
        // again.
        second.DoOkay();
        Assert.True(afterRan);
        Assert.Equal(1, SceneMgr.CurrentDepth());
        Assert.False(first.window.gameObject.activeSelf);
        EngineLoop.Step(0.02f);
        Assert.True(first.window.gameObject.activeSelf);
        Assert.Contains("First notice", TextScreen.Render());
        Assert.DoesNotContain("Second notice", TextScreen.Render());
    }

    [Fact]
    public void ReplacingClearsTheWholeStack()
    {
        MessageForm first = Msg("First notice");
        MessageForm.ShowMessageForm(first, null, false);
        // A call with false replaces the whole stack, even when overlays sit on top of it.
        MessageForm.ShowMessageForm(Msg("Second notice"), null, true);
        MessageForm.ShowMessageForm(Msg("Third notice"), null, false);
        EngineLoop.Step(0.02f);
        Assert.Equal(1, SceneMgr.CurrentDepth());
        // Unity's == treats a destroyed object as null. That is how the test confirms the replaced
        // form was destroyed, not just hidden.
        Assert.True(first == null);   // destroyed
        string screen = TextScreen.Render();
        Assert.Contains("Third notice", screen);
        Assert.DoesNotContain("First notice", screen);
        Assert.DoesNotContain("Second notice", screen);
    }

    [Fact]
    public void ClosingTheLastScreenIsADeadEndThatShowsTheSystemMessage()
    {
        MessageForm only = Msg("Only notice");
        MessageForm.ShowMessageForm(only, null, false);
        // Closing the only screen leaves nothing to reveal, so after a frame the system message
        // takes its place and the depth stays 1.
        only.DoOkay();
        EngineLoop.Step(0.02f);
        Assert.Equal(1, SceneMgr.CurrentDepth());
        Assert.Contains("Sorry, but we've encountered an unexpected problem", TextScreen.Render());
    }

    [Fact]
    public void RemovingFromAnEmptyStackOpensTheMainMenu()
    {
        User.gs = new GlobalSettings();
        // With no stack and empty global settings, removing an overlay opens the main menu as the
        // only screen.
        SceneMgr.RemoveOverlay();
        Assert.Equal(1, SceneMgr.CurrentDepth());
        Assert.Contains("Main Menu\n[button: Connect With Facebook]", TextScreen.Render());
    }

    [Fact]
    public void CurtainShowsHintsThenTimesOutToTheNoResponseMessage()
    {
        GameObject curtain = THS.i.curtain, stillWorking = SceneMgr.i.stillWorking, bitMore = SceneMgr.i.bitMore;
        long before = Utils.NowMillis();
        SceneMgr.ShowCurtain();
        Assert.True(curtain.activeSelf);
        Assert.True(SceneMgr.curtainUp);
        GameScene.Steps(5, 1f);                      // past stillWorkingCurtainSeconds (4)
        Assert.True(stillWorking.activeSelf);
        // Each ShowCurtain restarts the timers and hides any hint already shown. This is why the
        // 11 seconds that follow only cross the 10-second bitMore threshold, and not the earlier 4
        // + 5.
        SceneMgr.ShowCurtain();                      // a new curtain starts from zero
        Assert.False(stillWorking.activeSelf);
        GameScene.Steps(6, 1f);
        Assert.False(bitMore.activeSelf);
        GameScene.Steps(5, 1f);                      // past bitMoreCurtainSeconds (10)
        Assert.True(bitMore.activeSelf);
        Assert.False(stillWorking.activeSelf);
        Assert.True(SceneMgr.curtainUp);
        // Once revealCurtainSeconds passes, the curtain drops, the cancellation time is recorded,
        // and the no-response message replaces the stack as its single screen.
        GameScene.Steps(20, 1f);                     // past revealCurtainSeconds (30)
        Assert.False(SceneMgr.curtainUp);
        Assert.False(curtain.activeSelf);
        Assert.True(SceneMgr.lastCancellationMillis >= before + 100);
        Assert.Contains("not getting a response from our servers", TextScreen.Render());
        Assert.Equal(1, SceneMgr.CurrentDepth());
    }

    [Fact]
    public void DefaultGroupsStyleTheElementInOrderAndAddTheText()
    {
        var element = new GameObject("Label").AddComponent<Element>();
        // The groups are applied in the order listed, so the title font's size and color win over
        // the normal font's.
        element.Configure("formTextNormalFont", "formTextTitleFont");
        var text = element.GetComponent<TextMeshProUGUI>();
        Assert.Equal(44f, text.fontSize);
        Assert.Equal(new Color(1f, 0.74f, 0f, 1f), text.color);

        var plain = new GameObject("Plain");
        // An unknown group returns false and adds nothing to the object, not even a text
        // component.
        Assert.False(UIDefaults.LoadDefault("noSuchGroup", plain));
        Assert.Null(plain.GetComponent<TextMeshProUGUI>());
    }
}
