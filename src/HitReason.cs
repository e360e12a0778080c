/// <summary>
/// Why a hit happened: unknown, a match, a bomb explosion or a reaction.
/// </summary>
public enum HitReason
{
    Unknown,
    Matching,
    BombExplosion,
    Reaction
}
