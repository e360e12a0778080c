/// <summary>
/// A goal that gives a deep-level direction and an int from ChangeDeepIndex.
/// </summary>
public interface IDeepLevelGoal
{
    DeepLevelDirection GetDirection();
    int ChangeDeepIndex();
}
