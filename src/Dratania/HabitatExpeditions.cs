/*
 * Asset listing one habitat's expeditions; when the asset is enabled it numbers each Expedition by
 * its array position, and index lookups return null instead of throwing.
 */
using System;
using UnityEngine;

namespace Dratania
{
    [CreateAssetMenu(fileName = "Habitat Expeditions", menuName = "DRATANIA/Expeditions/New Habitat Expeditions", order = 1)]
    public class HabitatExpeditions : ScriptableObject
    {
        public string HabitatId;
        public Expedition[] Expeditions;

        private void OnEnable()
        {
            Setup();
        }

        void Setup()
        {
            if (Expeditions == null)
            {
                return;
            }

            for (var i = 0; i < Expeditions.Length; i++)
            {
                // An Expedition asset referenced at several positions keeps the index of its last
                // position.
                Expeditions[i].Index = i;
            }
        }

        public int ExpeditionsAmount
        {
            get { return HasExpeditions() ? Expeditions.Length : 0; }
        }

        public bool HasExpeditions()
        {
            return Expeditions != null && Expeditions.Length > 0;
        }

        public Expedition GetExpedition(int index)
        {
            // With three expeditions, index 2 returns the third and index 3 returns null; a null
            // or empty array returns null for every index.
            if (index < 0 || index >= ExpeditionsAmount)
            {
                return null;
            }

            return Expeditions[index];
        }
    }
}
