/*
 * Base for tracked values: a serialized target Unity object and the member path read from it.
 */
using System;
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public abstract class TrackableProperty
    {
        [SerializeField]
        protected UnityEngine.Object m_Target;
        [SerializeField]
        protected string m_Path;
    }
}
