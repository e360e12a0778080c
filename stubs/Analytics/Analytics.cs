// Analytics stand-in: records and logs the events that Unity Analytics would send, for this project's callers.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Every event sent, oldest first: its name and a copy of its parameters. Tests may clear it.</summary>
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> SentEvents =
            new List<KeyValuePair<string, IDictionary<string, object>>>();

        /// <summary>Records the event and logs it as "[Analytics] name {k=v, ...}".</summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
        {
            var data = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
            SentEvents.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, data));
            Debug.Log("[Analytics] " + customEventName + " {" + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)) + "}");
            return AnalyticsResult.Ok;
        }
    }
}
