using System;
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    /// <summary>
    /// Unity serializes the requirement, group, name and value of each parameter, and the getters
    /// expose them read-only.
    /// </summary>
    [Serializable]
    public class AnalyticsEventParam
    {
        public enum RequirementType
        {
            /// <summary>
            /// The parameter will ignored.
            /// </summary>
            None,

            /// <summary>
            /// Specify the parameter as a required parameter.
            /// </summary>
            Required,

            /// <summary>
            /// Specify the parameter as an optional parameter.
            /// </summary>
            Optional
        }

        [SerializeField]
        RequirementType m_RequirementType;
        [SerializeField]
        string m_GroupID;
        [SerializeField]
        string m_Name;
        [SerializeField]
        ValueProperty m_Value;

        /// <summary>
        /// Called with only a name, validTypes arrives as an empty array; name defaults to null.
        /// </summary>
        public AnalyticsEventParam(string name = null, params Type[] validTypes)
        {
            m_Name = name;
            if (validTypes.Length > 0)
            {
            }
        }

        public RequirementType requirementType
        {
            get { return m_RequirementType; }
        }

        public string groupID
        {
            get { return m_GroupID; }
        }

        public ValueProperty valueProperty
        {
            get { return m_Value; }
        }

        public string name
        {
            // Surrounding spaces are dropped on read, so ' score ' comes back as 'score'; no name
            // stays null.
            get { return m_Name?.Trim(); }
        }

        /// <summary>
        /// Each read goes through the value property, so a dynamic value reflects its target at
        /// that moment.
        /// </summary>
        public object value
        {
            get { return m_Value.propertyValue; }
        }
    }
}
