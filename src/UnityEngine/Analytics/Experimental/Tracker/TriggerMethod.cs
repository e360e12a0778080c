/*
 * Declares an empty TriggerMethod class with no members or behavior at all.
 */
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    public class TriggerMethod
    {
    }
}
