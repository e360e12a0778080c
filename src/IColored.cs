/// <summary>
/// An object that carries an item color which callers can both read and change.
/// </summary>
public interface IColored
{
    ItemColor color { get; set; }
}
