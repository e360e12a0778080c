/*
 * Holds the limits of ten parameters and five trigger rules for an event tracker.
 */
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    public static class AnalyticsEventTrackerSettings
    {
        public static readonly int paramCountMax = 10;
        public static readonly int triggerRuleCountMax = 5;
    }
}
