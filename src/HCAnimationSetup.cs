using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The avatars' sprite animations: avatarAnimSeqs[avatarNum] holds that avatar's AnimSeqs, each a
/// named list of FrameSeqs. Sprite animations follow the play speed held between minSpeed and
/// maxSpeed.
/// </summary>
public class HCAnimationSetup : SingletonSerialize<HCAnimationSetup>
{
    public AnimSeq[][] avatarAnimSeqs;
    public Emotor deathEmotor;
    public float minSpeed = 0.1f;
    public float maxSpeed = 10f;

    // The avatar's body at rest, before any cards are dealt, is the first frame of this animation.
    protected const string restAnimation = "CntrDnRestNoCards";

    /// <summary>
    /// Fresh SpriteSeqs for the avatar's animation; empty when the avatar has no animation of that
    /// name.
    /// </summary>
    public List<SpriteSeq> GetSpriteSeqList(int avatarNum, string animationName)
    {
        List<SpriteSeq> list = new List<SpriteSeq>();
        AnimSeq anim = FindAnimSeq(avatarNum, animationName);
        if (anim != null)
        {
            foreach (FrameSeq fs in anim.frameSeqs)
                list.Add(new SpriteSeq(fs.name, fs.playCount, fs.durInSecs, fs.sprites, fs.soundName, fs.soundEmitTime));
        }
        return list;
    }

    public Sprite RestBodySprite(int avatarNum)
    {
        AnimSeq anim = FindAnimSeq(avatarNum, restAnimation);
        return anim == null ? null : anim.frameSeqs[0].sprites[0];
    }

    protected AnimSeq FindAnimSeq(int avatarNum, string animationName)
    {
        if (avatarNum < 0 || avatarNum >= avatarAnimSeqs.Length) return null;
        foreach (AnimSeq anim in avatarAnimSeqs[avatarNum])
        {
            if (anim.animationName == animationName) return anim;
        }
        return null;
    }
}
