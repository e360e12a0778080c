/// <summary>
/// An interface with no members, so implementing it requires nothing.
/// </summary>
public interface IChip
{
}
