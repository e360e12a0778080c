/*
 * Serializes a target game object and a method path for a trigger; no behavior.
 */
using System;
using UnityEngine;
namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public class TrackableTrigger
    {
        [SerializeField]
        GameObject m_Target;
        [SerializeField]
        string m_MethodPath;
    }
}
