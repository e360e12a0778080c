/// <summary>
/// What a reaction leads to: gravity, gravity followed by a repeat, or completion.
/// </summary>
public enum ReactionResult
{
    Gravity,
    GravityAndRepeate,
    Complete
}
