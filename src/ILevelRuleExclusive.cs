/// <summary>
/// Lets an object say whether it is compatible with a given level rule.
/// </summary>
public interface ILevelRuleExclusive
{
    bool IsCompatibleWith(LevelRule rule);
}
