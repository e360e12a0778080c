// Analytics stand-in: records and logs the events that Unity Analytics would send, for this project's callers.
using System;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public class TriggerRule
    {
    }
}
