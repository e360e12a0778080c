/// <summary>
/// Gives the two directions of a deep level; Down is 0, so it is the default.
/// </summary>
public enum DeepLevelDirection
{
    Down,
    Up
}
