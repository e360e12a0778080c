/// <summary>
/// World object conditions: Default, Broken or UnderContruction, with Default as 0.
/// </summary>
public enum WorldObjectState
{
    Default,
    Broken,
    UnderContruction
}
