/*
 * Maps a notification type to its icon sprite, serializable for editing in the inspector.
 */
using System;
using UnityEngine;

namespace Dratania
{
    [Serializable]
    public struct NotificationTypeSprite
    {
        public Sprite IconSprite;
        public NotificationType Type;
    }
}
