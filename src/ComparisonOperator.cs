/// <summary>
/// Global namespace; Dratania declares its own ComparisonOperator with different members.
/// </summary>
public enum ComparisonOperator
{
    Less,
    Greater,
    Equal,
    EqualLess,
    EqualGreater
}
