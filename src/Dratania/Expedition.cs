/*
 * Asset holding one expedition's data: star thresholds for availability and launch, XP and coin
 * rewards, a duration split into hours, minutes and seconds, and the texts for its task and
 * states.
 */
using System;
using UnityEngine;

namespace Dratania
{
    [CreateAssetMenu(fileName = "Expedition", menuName = "DRATANIA/Expeditions/New Expedition", order = 1)]
    public class Expedition : ScriptableObject
    {
        /// <summary>
        /// Written by HabitatExpeditions.Setup from the asset's position in its Expeditions array.
        /// </summary>
        [HideInInspector]
        public int Index;

        [Space(10)]
        [Header("WorldObjectData to be found (null for none)")]
        public WorldObjectData FoundWorldObjectData;

        [Space(10)]
        [Header("Expedition specs")]
        public int AvailabilityRequiredStars;
        public int LaunchRequiredStars;

        [Space(10)]
        [Header("Expedition rewards")]
        public int XPReward;
        public int CoinsReward;

        [Space(10)]
        [Header("Expedition duration")]
        public int hours;
        public int mins;
        public int secs;

        [TextArea]
        public string TaskTitle = "Expedition Task Title";
        [TextArea]
        public string TaskDescription = "Expedition Task Description";
        [TextArea]
        public string PreparationTitle = "Preparing Expedition Title";
        [TextArea]
        public string CompletedTitle = "Expedition Complete Title";

        /// <summary>
        /// TimeSpan normalizes overflowing parts, so hours 1, mins 90, secs 0 gives 2:30:00.
        /// </summary>
        public TimeSpan GetTime()
        {
            return new TimeSpan(hours, mins, secs);
        }
        
    }
}
