/// <summary>
/// How the other players react while the user sets a bet: the casts in ras play one after another,
/// once the bet reaches mb.
/// </summary>
public class Reaction
{
    public int mb;
    public ReactionAnimation[][] ras;
}
