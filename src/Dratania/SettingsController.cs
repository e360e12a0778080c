/*
 * Loads the settings model on first request and returns that same object afterwards.
 */
using UnityEngine;

namespace Dratania
{
    public class SettingsController : MonoBehaviour
    {
        private SettingsModel _model;

        public SettingsModel GetModel()
        {
            if (_model == null)
            {
                GameSystem.ModelsController.Load(ModelType.Settings, ref _model);
            }
            return _model;
        }
    }
}
