/// <summary>
/// Names where a compared value comes from: a number, a reference or an item.
/// </summary>
public enum ComparisonSource
{
    Number,
    Reference,
    Item
}
