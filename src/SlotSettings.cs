/// <summary>
/// A class with no members beyond its default constructor.
/// </summary>
public class SlotSettings
{
}
