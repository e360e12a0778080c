namespace Dratania
{
    /// <summary>
    /// Inside Dratania this name hides the global ComparisonOperator enum.
    /// </summary>
    public enum ComparisonOperator
    {
        Equals,
        Different,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual
    }
}
