/// <summary>
/// Ground kinds with explicit, non-sequential values; NonWalkable is 1 though it is listed last.
/// </summary>
public enum GroundType
{
    Walkable = 0,
    VisitorWalkable = 3,
    Water = 4,
    NonWalkable = 1,
}
