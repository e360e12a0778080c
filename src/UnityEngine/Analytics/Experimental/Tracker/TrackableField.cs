/*
 * Reads a value from a Unity object by walking a dot-separated path of property or field names,
 * and keeps the names of the types it accepts.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace UnityEngine.Analytics.Experimental.Tracker
{
    [Serializable]
    public class TrackableField : TrackableProperty
    {
        [SerializeField]
        string[] m_ValidTypeNames;
        [SerializeField]
        string m_Type;
        [SerializeField]
        string m_EnumType;

        /// <summary>
        /// With null or no types the name list stays unset; otherwise each type's ToString, such as
        /// System.Int32, fills it in order.
        /// </summary>
        public TrackableField(params Type[] validTypes)
        {
            if (validTypes == null || validTypes.Length == 0)
            {
                return;
            }

            m_ValidTypeNames = new string[validTypes.Length];

            for (int index = 0; index < validTypes.Length; index++)
            {
                m_ValidTypeNames[index] = validTypes[index].ToString();
            }
        }

        public object GetValue()
        {
            // A missing target or empty path yields null rather than the target itself.
            if (m_Target == null || string.IsNullOrEmpty(m_Path))
            {
                return null;
            }

            object obj = m_Target;
            // Each segment goes one member deeper: for "transform.position" the target's transform
            // is read, then its position.
            string[] pathNames = m_Path.Split('.');
            foreach (var pathName in pathNames)
            {
                try
                {
                    // GetProperty returns null when no property matches, so the read throws and
                    // the catch tries a public field instead.
                    var property = obj.GetType().GetProperty(pathName);
                    obj = property.GetValue(obj, null);
                }
                catch
                {
                    var field = obj.GetType().GetField(pathName);
                    obj = field.GetValue(obj);
                }
            }

            return obj;
        }
    }
}
