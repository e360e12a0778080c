/*
 * Holds an analytics value that is either a stored string or read live from a TrackableField,
 * giving its trimmed text and whether it is usable.
 */
using System;
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public class ValueProperty
    {
        public enum PropertyType
        {
            /// <summary>
            /// The property, parameter, or metric have no value.
            /// </summary>
            Disabled,

            /// <summary>
            /// The property, parameter, or metric have a static value.
            /// </summary>
            Static,

            /// <summary>
            /// The property, parameter, or metric have a dynamic value that changes during game play.
            /// </summary>
            Dynamic
        }

        [SerializeField]
        string m_ValueType;
        [SerializeField]
        TrackableField m_Target;
        /// <summary>
        /// New instances default to Static, so the stored string is used until set otherwise.
        /// </summary>
        [SerializeField]
        PropertyType m_PropertyType = PropertyType.Static;
        [SerializeField]
        string m_Value = string.Empty;

        public string valueType
        {
            get { return m_ValueType; }
            set { m_ValueType = value; }
        }

        public string propertyValue
        {
            get
            {
                // Dynamic with no target falls through to the stored string instead of returning
                // null.
                if (m_PropertyType == PropertyType.Dynamic && m_Target != null)
                {
                    var value = m_Target.GetValue();
                    // The live value is turned into trimmed text, so 5 gives "5" and null stays
                    // null.
                    return (value == null) ? null : value.ToString().Trim();
                }

                return (m_Value == null) ? null : m_Value.Trim();
            }
        }

        public TrackableField target
        {
            get { return m_Target; }
        }

        public bool IsValid()
        {
            switch (m_PropertyType)
            {
                case PropertyType.Static:
                    {
                        // Static is invalid only when empty and typed as string; an empty value
                        // typed System.Int32, or with an unresolved type, still counts as valid.
                        if (string.IsNullOrEmpty(m_Value) && Type.GetType(m_ValueType) == typeof(string))
                            return false;
                        else
                            return true;
                    }
                case PropertyType.Dynamic:
                    {
                        return m_Target != null && m_Target.GetValue() != null;
                    }
            }

            // Disabled reaches here, so it is never valid.
            return false;
        }
    }
}
