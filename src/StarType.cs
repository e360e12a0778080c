/// <summary>
/// Star ranks from None to Third, numbered 0 to 3 in order.
/// </summary>
public enum StarType
{
    None,
    First,
    Second,
    Third
}
