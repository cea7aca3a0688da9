/// <summary>
/// One player's part in a Reaction: seat st, pause before pb, clip cr, speech say, pause after pa,
/// and emotion e, as GePlayerAnimate and GeEmote take them.
/// </summary>
public class ReactionAnimation
{
    public int st;
    public float pb;
    public ClipRequest cr;
    public string say;
    public float pa;
    public Emotion e;
}
