/*
 * Value type describing one notification: its title, description, level, type, and show and
 * dismiss delays.
 */
namespace Dratania
{
    public struct NotificationModel
    {
        public string Title;
        public string Description;
        public NotificationLevel Level;
        public NotificationType Type;
        public float ShowDelay;
        public float DismissDelay;

        /// <summary>
        /// The constructor sets this to 0. A struct made with new NotificationModel() gets null
        /// texts and zero delays instead of 1 and 2.8.
        /// </summary>
        public int Id;

        public NotificationModel(string title, string description, NotificationLevel level = NotificationLevel.Default,
            NotificationType type = NotificationType.Default, float showDelay = 1f, float dismissDelay = 2.8f)
        {
            Title = title;
            Description = description;
            Level = level;
            Type = type;
            ShowDelay = showDelay;
            DismissDelay = dismissDelay;
            Id = 0;
        }
    }
}
