// Analytics stand-in: records and logs the events that Unity Analytics would send, for this project's callers.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// The standard events: each puts its arguments in under the standard names (null ones left
    /// out), adds the extra eventData and sends it as a custom event.
    /// </summary>
    public static class AnalyticsEvent
    {
        public static AnalyticsResult LevelStart(int levelIndex, string levelName = null, IDictionary<string, object> eventData = null)
        {
            return Level("level_start", levelIndex, levelName, eventData);
        }

        public static AnalyticsResult LevelComplete(int levelIndex, string levelName = null, IDictionary<string, object> eventData = null)
        {
            return Level("level_complete", levelIndex, levelName, eventData);
        }

        public static AnalyticsResult LevelFail(int levelIndex, string levelName = null, IDictionary<string, object> eventData = null)
        {
            return Level("level_fail", levelIndex, levelName, eventData);
        }

        public static AnalyticsResult LevelQuit(int levelIndex, string levelName = null, IDictionary<string, object> eventData = null)
        {
            return Level("level_quit", levelIndex, levelName, eventData);
        }

        public static AnalyticsResult ItemSpent(AcquisitionType currencyType, string transactionContext, float amount, string itemId, IDictionary<string, object> eventData = null)
        {
            return Item("item_spent", currencyType, transactionContext, amount, itemId, eventData);
        }

        public static AnalyticsResult ItemAcquired(AcquisitionType currencyType, string transactionContext, float amount, string itemId, IDictionary<string, object> eventData = null)
        {
            return Item("item_acquired", currencyType, transactionContext, amount, itemId, eventData);
        }

        public static AnalyticsResult TutorialStart(string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Send("tutorial_start", eventData, "tutorial_id", tutorialId);
        }

        public static AnalyticsResult TutorialComplete(string tutorialId = null, IDictionary<string, object> eventData = null)
        {
            return Send("tutorial_complete", eventData, "tutorial_id", tutorialId);
        }

        static AnalyticsResult Level(string name, int index, string levelName, IDictionary<string, object> eventData)
        {
            return Send(name, eventData, "level_index", index, "level_name", levelName);
        }

        static AnalyticsResult Item(string name, AcquisitionType type, string context, float amount, string itemId, IDictionary<string, object> eventData)
        {
            return Send(name, eventData, "currency_type", type.ToString(), "transaction_context", context, "amount", amount, "item_id", itemId);
        }

        /// <summary>pairs are name, value, name, value...</summary>
        static AnalyticsResult Send(string name, IDictionary<string, object> eventData, params object[] pairs)
        {
            var data = new Dictionary<string, object>();
            for (int i = 0; i < pairs.Length; i += 2)
                if (pairs[i + 1] != null)
                    data[(string)pairs[i]] = pairs[i + 1];
            if (eventData != null)
                foreach (var p in eventData)
                    data[p.Key] = p.Value;
            // Unity's AnalyticsEvent sends these events to its analytics service. In this stub
            // they end in the stub Analytics.CustomEvent, which only records and logs them and
            // always returns Ok.
            return Analytics.CustomEvent(name, data);
        }
    }
}
