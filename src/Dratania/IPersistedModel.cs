/*
 * Contract for a model that saves, resets, and reports whether it is still new.
 */
namespace Dratania
{
    public interface IPersistedModel
    {
        void Save();
        void Reset();
        bool IsNew { get; }
    }
}
