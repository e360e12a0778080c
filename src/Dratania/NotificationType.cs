/*
 * Names what a notification is about: default, completed or available task, or expedition.
 */
namespace Dratania
{
    public enum NotificationType
    {
        Default,
        TaskCompleted,
        TaskAvailable,
        ExpeditionAvailable
    }
}
