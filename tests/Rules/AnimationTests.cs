// The animation runner the table plays its hands with: tweens in serial and parallel runs on an
// executor, stepped by the engine's frames; pausing, clearing, easing and play-speed durations.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Rules;

public class AnimationTests
{
    readonly HCExecutor ex;
    readonly Image image;
    readonly TextMeshProUGUI text;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from a reset scene with its
    /// own executor, chip image and text label.
    /// </summary>
    public AnimationTests()
    {
        GameScene.Reset();
        ex = new GameObject("Executor").AddComponent<HCExecutor>();
        var go = new GameObject("Chip");
        // The chip starts at 10 by 10, so the linear size tween to (30, 50) is at (20, 30)
        // halfway.
        go.AddComponent<RectTransform>().sizeDelta = new Vector2(10, 10);
        image = go.AddComponent<Image>();
        text = new GameObject("Label").AddComponent<TextMeshProUGUI>();
    }

    /// <summary>
    /// A linear fade of the chip's alpha from 1 to 0 over the given seconds; the caller still has
    /// to add the runner to the executor and run it.
    /// </summary>
    HCRunnable Fade(float secs)
    {
        return new HCActionFadeImage("fade", 1f, 0f, new HCDuration(secs), HCEasing.Linear).Runner(image);
    }

    [Fact]
    public void SerialOfParallelTweensThenTextFadeReachesHalfwayAndEndValues()
    {
        var second = new HCDuration(1f);
        // The serial run plays its children one after another, and the parallel run starts its
        // three tweens together, so the text fade waits until move, size and fade have all ended.
        ex.Add(new HCRunSerial("deal",
            new HCRunParallel("together",
                new HCActionMove("move", Vector2.zero, new Vector2(100, 200), second, HCEasing.QuadOut).Runner(image),
                new HCActionSize("size", new Vector2(30, 50), second, HCEasing.Linear).Runner(image),
                new HCActionFadeImage("fade", 0f, second).Runner(image)),
            new HCActionFadeText("text", 1f, 0f, second, HCEasing.Linear).Runner(text)));
        ex.Run();
        GameScene.Steps(3, 0.25f);   // the first frame starts the run; two more make 0.5 s
        Assert.Equal(new Vector3(75, 150, 0), image.transform.localPosition);   // QuadOut(0.5) = 0.75
        // Linear halfway: 10 + 0.5 × (30 − 10) = 20 and 10 + 0.5 × (50 − 10) = 30.
        Assert.Equal(new Vector2(20, 30), image.GetComponent<RectTransform>().sizeDelta);
        // This fade is given only an end alpha of 0, and it is at 0.5 halfway, so it started from
        // the chip's alpha of 1.
        Assert.Equal(0.5f, image.color.a, 3);
        // The text fade is the serial's second step and has not started yet.
        Assert.Equal(1f, text.color.a);
        // Two more 0.25 s frames bring the parallel run to its full second, and every tween lands
        // exactly on its end value.
        GameScene.Steps(2, 0.25f);
        Assert.Equal(new Vector3(100, 200, 0), image.transform.localPosition);
        Assert.Equal(new Vector2(30, 50), image.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(0f, image.color.a);
        GameScene.Steps(3, 0.25f);   // the text fade starts on the frame after the parallel ends
        // As before, one start frame and two 0.25 s frames put the text fade at 0.5 s.
        Assert.Equal(0.5f, text.color.a, 3);
        GameScene.Steps(2, 0.25f);
        Assert.Equal(0f, text.color.a);
    }

    [Fact]
    public void RotationsTurnToTheirAngleInsteadOfAddingUp()
    {
        var second = new HCDuration(1f);
        ex.Add(new HCRunSerial("spin",
            new HCActionRotate("to 90", 0f, 90f, second, HCEasing.Linear).Runner(image),
            new HCActionRotateBy("by 30", 30f, second, HCEasing.Linear).Runner(image)));
        ex.Run();
        // One start frame plus four 0.25 s frames give the full second, and the turn ends at 90.
        GameScene.Steps(5, 0.25f);
        Assert.Equal(90f, image.transform.rotation.eulerAngles.z, 2);
        // Seven frames cover the start frame and the second of the by-30 turn, with frames to
        // spare; the angle stays at 90 + 30 = 120 after the tween ends.
        GameScene.Steps(7, 0.25f);
        Assert.Equal(120f, image.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void PausedTimeDoesNotCountAndClearingDropsTheRest()
    {
        ex.Add(Fade(1f));
        ex.Run();
        // After the start frame and one 0.25 s frame, the linear fade is at 1 − 0.25 = 0.75.
        GameScene.Steps(2, 0.25f);
        HCExecutor.PauseAll();
        // While paused, these four frames add no time, so alpha stays at 0.75.
        GameScene.Steps(4, 0.25f);
        Assert.Equal(0.75f, image.color.a, 3);
        HCExecutor.ResumeAll();
        // On resume the fade goes on without another start frame: 0.5 s, alpha 0.5.
        GameScene.Steps(1, 0.25f);
        Assert.Equal(0.5f, image.color.a, 3);
        // Clearing drops the unfinished fade, so later frames leave alpha at 0.5.
        HCExecutor.ClearAll();
        GameScene.Steps(4, 0.25f);
        Assert.Equal(0.5f, image.color.a, 3);
    }

    [Fact]
    public void StepThatClearsItsOwnExecutorStopsTheStepsAfterIt()
    {
        bool later = false, refill = false;
        // This step clears its own executor while that executor is running and queues a new step;
        // "later" was queued behind it and never runs, while "refill" still does.
        ex.Add(new HCActionDelegate("interstitial", () => {
            ex.Clear();
            ex.Add(new HCActionDelegate("refill", () => refill = true).runner);
        }).runner);
        ex.Add(new HCActionDelegate("later", () => later = true).runner);
        ex.Run();
        GameScene.Steps(3, 0.25f);
        Assert.True(refill);
        Assert.False(later);
    }

    [Fact]
    public void WrapperBuildsItsTreeWhenItStartsAndRunsItToTheEnd()
    {
        bool ready = false, sawReady = false;
        int built = 0;
        ex.Add(new HCActionDelegate("ready", () => ready = true).runner);
        // The wrapper's builder runs only when the wrapper starts, so it sees ready already set by
        // the step before it, and it builds the fade tree a single time.
        ex.Add(new HCActionWrapper("push chips", () => { built++; sawReady = ready; return Fade(1f); }, new HCDuration(1f)).runner);
        ex.Run();
        GameScene.Steps(3, 0.25f);
        Assert.True(sawReady);
        Assert.Equal(0.5f, image.color.a, 3);
        GameScene.Steps(4, 0.25f);
        Assert.Equal(0f, image.color.a);
        // The builder ran once, even though the wrapper ran across several frames.
        Assert.Equal(1, built);
    }

    [Fact]
    public void TweenOnAMissingTargetEndsAtOnceSoTheSequenceGoesOn()
    {
        bool after = false;
        ex.Add(new HCRunSerial("hand",
            new HCActionFadeImage("fade gone card", 1f, 0f, new HCDuration(1f), HCEasing.Linear).Runner(null),
            new HCActionDelegate("next", () => after = true).runner));
        ex.Run();
        // Two 0.02 s frames, far short of the tween's second, are enough for the next step to run.
        EngineLoop.Step(0.02f);
        EngineLoop.Step(0.02f);
        Assert.True(after);
    }

    [Theory]
    [InlineData("Linear", 0.25f, 0.25f)]
    [InlineData("QuadOut", 0.25f, 0.4375f)]
    [InlineData("QuadOut", 1f, 1f)]
    [InlineData("CircIn", 0.6f, 0.2f)]
    [InlineData("CircIn", 1f, 1f)]
    public void EasingCurves(string curve, float t, float expected)
    {
        // Looks up the public static field of HCEasing with this name and casts it to the HCEase
        // delegate; a misspelled name makes GetField return null and the test throw.
        HCEase ease = (HCEase)typeof(HCEasing).GetField(curve).GetValue(null);
        // The expected values fit 1 − (1 − t)² for QuadOut (0.25 gives 1 − 0.5625 = 0.4375) and 1
        // − √(1 − t²) for CircIn (0.6 gives 1 − 0.8 = 0.2).
        Assert.Equal(expected, ease(t), 4);
    }

    [Theory]
    [InlineData(0.5f, 2f)]       // play speed 1
    [InlineData(1f, 0.6667f)]    // speed 4, held at the max of 3
    [InlineData(0f, 4f)]         // speed 0.25, held at the min of 0.5
    public void FlexibleDurationFollowsPlaySpeedWithinItsBounds(float speedSlider, float secs)
    {
        GameScene.LoadConfig();
        Table.speedDistortion = speedSlider;
        // The 2 s base time is divided by the play speed, which is held between 0.5 and 3: 2 / 1 =
        // 2, 2 / 3 = 0.6667, and 2 / 0.5 = 4.
        Assert.Equal(secs, new HCDurationFlexible(2f, 0.5f, 3f).TimeNeeded(), 3);
    }
}
