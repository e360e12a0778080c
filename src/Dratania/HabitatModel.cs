using System;
using UnityEngine;

namespace Dratania
{
    [Serializable]
    public class HabitatModel : IPersistedModel
    {
        /// <summary>
        /// Stored, so a habitat saved once is no longer new on the next start.
        /// </summary>
        [SerializeField] private bool _saved;

        public bool IsNew
        {
            get { return !_saved; }
        }

        public void Save()
        {
            _saved = true;
            GameSystem.ModelsController.Save(ModelType.Habitat);
        }

        public void Reset()
        {
            _saved = false;
            GameSystem.ModelsController.Save(ModelType.Habitat);
        }
    }
}
