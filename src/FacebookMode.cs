/// <summary>
/// Lists the Facebook connection modes, with NA first and so the default value.
/// </summary>
public enum FacebookMode
{
    NA,
    Online,
    Offline,
    Disabled,
    Processing
}
