/*
 * Builds the on-screen beat for one seat. For a real seat this is an optional pause, an emotion,
 * an animation clip with a speech bubble, a trailing pause and hiding the speech. For a negative
 * seat it is a commentary line between pauses. The serial tree is assembled inside the delegate
 * handed to HCActionWrapper, so settings and table state are read there rather than directly in
 * GetRunnable. Any mini game event is chained after either branch.
 */
using UnityEngine;

public class GePlayerAnimate : GameEvent
{
    protected int seat;
    protected float pauseBefore;
    protected ClipRequest clipRequest;
    protected string say;
    protected float pauseAfter;
    protected Emotion emotion;
    protected object miniGameAfter;
    protected bool showOnReplay;

    public GePlayerAnimate(int seat, float pauseBefore, ClipRequest clipRequest, string say, float pauseAfter, Emotion emotion, object miniGameAfter, bool showOnReplay)
    {
        this.seat = seat;
        this.pauseBefore = pauseBefore;
        this.clipRequest = clipRequest;
        this.say = say;
        this.pauseAfter = pauseAfter;
        this.emotion = emotion;
        this.miniGameAfter = miniGameAfter;
        this.showOnReplay = showOnReplay;
    }

    public override HCRunnable GetRunnable()
    {
        HCActionWrapper wrapper = new HCActionWrapper("GePlayerAnimate Wrapper", new WrapperDelegate(() =>
        {
            HCRunSerial serial = new HCRunSerial("GePlayerAnimate Serial Tree");

            // Unless showOnReplay is set or the table reports isVirgin, nothing is added, not even
            // the mini game, and an empty tree is returned.
            if (showOnReplay || SingletonViewBase<Table>.i.isVirgin)
            {
                if (seat >= 0)
                {
                    Player player = SingletonViewBase<Table>.i.players[seat];
                    // When there is speech but speech display is off, the whole seat branch is
                    // skipped, emotion and clip included.
                    if (say == string.Empty || User.userSettings.showSpeech)
                    {
                        // The pauses are waited through only if something will show. For example,
                        // pauseBefore 0.5 with no emotion, no clip and speech from the user player
                        // adds no wait.
                        bool someAnimationToPlay = emotion != null && emotion.n != string.Empty && User.userSettings.showEmotions;
                        someAnimationToPlay |= clipRequest != null;
                        someAnimationToPlay |= say != string.Empty && !player.isUser && User.userSettings.showSpeech;

                        if (pauseBefore > 0 && someAnimationToPlay)
                            serial.FollowedBy(Wait(new HCDurationFlexible(pauseBefore)));

                        if (emotion != null && emotion.n != string.Empty && User.userSettings.showEmotions)
                        {
                            HCRunnable animEmotion = emotion.GetRunnable(player);
                            if (animEmotion != null)
                                serial.FollowedBy(animEmotion);
                        }

                        // Clip and speech go into one parallel tree, queued after the emotion.
                        HCRunParallel parallel = new HCRunParallel("Animate and Say Parallel Tree");

                        if (clipRequest != null)
                            parallel.And(player.AnimationRunnable(clipRequest));

                        if (say != string.Empty && !player.isUser && User.userSettings.showSpeech)
                            parallel.And(player.RunShowSpeech(say));

                        serial.FollowedBy(parallel);

                        if (pauseAfter > 0 && someAnimationToPlay)
                        {
                            // With speech, the three-argument HCDurationFlexible with 0.2 and 3.0
                            // is used; without speech, the plain pause is used.
                            HCDurationFlexible dur = say != string.Empty ? new HCDurationFlexible(pauseAfter, 0.2f, 3.0f) : new HCDurationFlexible(pauseAfter);
                            serial.FollowedBy(Wait(dur));
                        }

                        // Hiding speech is queued even when no speech was shown.
                        serial.FollowedBy(player.RunHideSpeech());
                    }
                }
                else
                {
                    // A negative seat names a commentary speaker, so seat -2 gives speaker 2.
                    // Pauses here do not depend on anything being shown.
                    int speaker = seat * -1;

                    if (pauseBefore > 0)
                        serial.FollowedBy(Wait(new HCDurationFlexible(pauseBefore)));

                    if (say != string.Empty)
                        serial.FollowedBy(
                            new HCActionDelegate("Comment", new ActionDelegate(() =>
                            {
                                SingletonViewBase<Table>.i.frame.ShowCommentary(speaker, say);
                            }
                            )).runner
                        );

                    if (pauseAfter > 0)
                        serial.FollowedBy(Wait(new HCDurationFlexible(pauseAfter)));
                }

                if (miniGameAfter != null)
                    serial.FollowedBy(((GameEvent)miniGameAfter).GetRunnable());
            }

            return serial;
        }
        ), Constants.minimalDuration);

        return wrapper.runner;
    }
}
