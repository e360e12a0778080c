/// <summary>
/// A destroyable object that can also be told to explode on demand.
/// </summary>
public interface IBomb : IDestroyable
{
    void Explode();
}
