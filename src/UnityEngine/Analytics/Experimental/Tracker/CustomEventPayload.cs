/*
 * A custom event payload that adds nothing to the standard payload it extends.
 */
namespace UnityEngine.Analytics.Experimental.Tracker
{
    public class CustomEventPayload : StandardEventPayload
    {
    }
}
