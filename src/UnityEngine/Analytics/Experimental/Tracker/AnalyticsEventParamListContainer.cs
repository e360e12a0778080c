/*
 * Wraps a serializable list of analytics event parameters so it can be edited as one field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public class AnalyticsEventParamListContainer
    {
        [SerializeField]
        List<AnalyticsEventParam> m_Parameters = new List<AnalyticsEventParam>();
        /// <summary>
        /// Returns the live list, so adding to it changes the container; the setter replaces it
        /// unchecked.
        /// </summary>
        public List<AnalyticsEventParam> parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }
    }
}
