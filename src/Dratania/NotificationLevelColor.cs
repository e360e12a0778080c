/*
 * Maps a notification level to its icon color, serializable for editing in the inspector.
 */
using System;
using UnityEngine;

namespace Dratania
{
    [Serializable]
    public struct NotificationLevelColor
    {
        public NotificationLevel Level;
        public Color IconColor;
    }
}
