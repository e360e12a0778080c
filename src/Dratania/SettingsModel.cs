/*
 * Persisted settings: music and effect volumes, mute, and onboarding progress. Only the onboarding
 * setters save at once through ModelsController. Volume and mute changes reach disk on the next
 * save of the cached settings model, such as the one ModelsController runs on pause, focus loss or
 * quit.
 */
using System;
using UnityEngine;

namespace Dratania
{
    #region Settings Model

    [Serializable]
    public class SettingsModel : IPersistedModel
    {
        // Properties
        public bool IsNew { get; private set; }

        #region SERIALIZED FIELDS

        [SerializeField]
        private float _musicVolume = 0.4f;
        public float MusicVolume
        {
            get { return _musicVolume; }
            set { _musicVolume = value; }
        }

        [SerializeField]
        private float _sfxVolume = 0.4f;
        public float SfxVolume
        {
            get { return _sfxVolume; }
            set { _sfxVolume = value; }
        }

        [SerializeField]
        private bool _mute = false;
        public bool Mute
        {
            get { return _mute; }
            set { _mute = value; }
        }

        [SerializeField]
        private bool _onboardingComplete = false;
        public bool OnboardingComplete
        {
            get { return _onboardingComplete; }
            set
            {
                _onboardingComplete = value;
                Save();
            }
        }

        [SerializeField]
        private int _onboardingIndex = 0;
        public int OnboardingIndex
        {
            get { return _onboardingIndex; }
            set
            {
                _onboardingIndex = value;
                Save();
            }
        }
        
        #endregion
        
        // Saving
        public void Save()
        {
            GameSystem.ModelsController.Save(ModelType.Settings);
        }

        public void Reset()
        {
            // Mute, the onboarding flag and both volumes return to their field defaults, with
            // volumes at 0.4. _onboardingIndex keeps its value, and one Save writes the result.
            _mute = false;
            _onboardingComplete = false;

            _musicVolume = _sfxVolume = 0.4f;

            Save();
        }
    }
    #endregion
}
