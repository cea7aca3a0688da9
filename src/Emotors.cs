using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chooses how an emotion is shown. Every animation in HCAnimationSetup that lists emotions is an
/// emotor for them (one per animation name, with the animation's choosePct).
/// </summary>
public static class Emotors
{
    /// <summary>
    /// A random emotor among those that pass the filter (none means all) and satisfy the emotion;
    /// null when there is none.
    /// </summary>
    public static Emotor RandomEmotor(Emotion e, EmotorFilterDelegate filter)
    {
        List<Emotor> fits = new List<Emotor>();
        List<string> seen = new List<string>();
        foreach (AnimSeq[] avatar in SingletonSerialize<HCAnimationSetup>.i.avatarAnimSeqs)
        {
            foreach (AnimSeq anim in avatar)
            {
                if (anim.emotions == null || seen.Contains(anim.animationName)) continue;
                seen.Add(anim.animationName);
                Emotor emotor = new EmotorAnimation(anim.animationName, anim.choosePct, anim.emotions);
                if ((filter == null || filter(emotor)) && emotor.Satisfies(e))
                    fits.Add(emotor);
            }
        }
        if (fits.Count == 0) return null;
        return fits[Mathf.Min(Mathf.FloorToInt(Random.value * fits.Count), fits.Count - 1)];
    }
}
