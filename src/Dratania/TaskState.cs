/*
 * Stages a task moves through, from Unavailable and Available to its completion states.
 */
namespace Dratania
{
    public enum TaskState
    {
        Unavailable,
        Available,
        ViewingTask,
        Accepted,
        CompleteStarted,
        CompleteTask,
        CompleteTaskChain,
        CompleteExpedition
    }
}
