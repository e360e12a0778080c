/*
 * Wraps a serializable list of trigger rules, starting empty; the rules property reads or replaces
 * it only within this assembly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public class TriggerListContainer
    {
        [SerializeField]
        List<TriggerRule> m_Rules = new List<TriggerRule>();

        internal List<TriggerRule> rules
        {
            get { return m_Rules; }
            set { m_Rules = value; }
        }
    }
}
