/// <summary>
/// Lists the three currencies the game counts: coins, gems and stars.
/// </summary>
public enum Currency
{
    Coins,
    Gems,
    Stars
}
