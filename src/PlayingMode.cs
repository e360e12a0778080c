/// <summary>
/// Phases of play, from waiting and matching to win, lose and booster; NA is default.
/// </summary>
public enum PlayingMode
{
    NA,
    Wait,
    Matching,
    Gravity,
    Reaction,
    TargetChecking,
    Shuffle,
    ResourceChecking,
    Bonus,
    YouWin,
    YouLose,
    Booster,
}
