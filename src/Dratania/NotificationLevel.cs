/*
 * Ranks notifications as default, warning, error or important, with Default as 0.
 */
namespace Dratania
{
    public enum NotificationLevel
    {
        Default,
        Warning,
        Error,
        Important
    }
}
