/// <summary>
/// Item ids in three numbered groups: coin is 0, extramoves starts at 10, glove at 100.
/// </summary>
public enum ItemID
{
    coin,
    life,
    lifeslot,
    extramoves = 10,
    paint,
    surprise,
    pearl,
    spin,
    glove = 100,
    firework,
    tornado,
}
