/// <summary>
/// Six playable colors numbered 0 to 5, plus special values from 100 to 102.
/// </summary>
public enum ItemColor
{
    Red,
    Green,
    Blue,
    Yellow,
    Purple,
    Orange,
    Unknown = 100,
    Uncolored = 101,
    Universal = 102,
}
