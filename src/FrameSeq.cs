using UnityEngine;

/// <summary>
/// One run of sprite frames within an AnimSeq, played playCount times over durInSecs each, with an
/// optional sound at soundEmitTime (a fraction of the cycle). Made into a SpriteSeq to play.
/// </summary>
public class FrameSeq
{
    [SerializeField]
    public string name;

    [SerializeField]
    public int playCount = 1;

    [SerializeField]
    public float durInSecs;

    [SerializeField]
    public Sprite[] sprites;

    [SerializeField]
    public string soundName;

    [SerializeField]
    public float soundEmitTime;
}
