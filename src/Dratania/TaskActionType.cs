/*
 * Names the three phases of task actions: OnAvailable, Pre and Post, in order.
 */
namespace Dratania
{
    public enum TaskActionType
    {
        OnAvailable,
        Pre,
        Post
    }
}
