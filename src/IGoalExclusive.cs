/// <summary>
/// Lets an object say whether it is compatible with a given level goal.
/// </summary>
public interface IGoalExclusive
{
    bool IsCompatibleWithGoal(ILevelGoal mode);
}
