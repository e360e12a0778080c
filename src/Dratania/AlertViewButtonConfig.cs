/*
 * Pairs an alert button color with its sprite, serializable for editing in the inspector.
 */
using System;
using UnityEngine;

namespace Dratania
{
    [Serializable]
    public struct AlertViewButtonConfig
    {
        public AlertViewButtonColor Color;
        public Sprite Sprite;
    }
}
