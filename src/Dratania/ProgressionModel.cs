/*
 * Persisted player progression: the visitors flag, XP, XP level and level, plus the settings of
 * the XP curve. Each property setter clamps where needed and saves at once through
 * ModelsController, which writes the instance cached for ModelType.Progression.
 */
using System;
using UnityEngine;

namespace Dratania
{
    #region Progression Model
    [Serializable]
    public class ProgressionModel : IPersistedModel
    {
        // Properties
        public bool IsNew { get; private set; }
        
        #region SERIALIZED FIELDS

        [SerializeField] private bool _visitorsEnabled;
        public bool VisitorsEnabled
        {
            get { return _visitorsEnabled; }
            set
            {
                _visitorsEnabled = value;
                Save();
            }
        }

        [SerializeField] private int _currentXp;
        public int CurrentXp
        {
            get { return _currentXp; }
            set
            {
                // Negative values are clamped, so setting -5 stores 0.
                _currentXp = Mathf.Max(value, 0);
                Save();
            }
        }
        
        [SerializeField] private int _currentXPLevel = 1;
        public int CurrentXPLevel
        {
            get { return _currentXPLevel; }
            set
            {
                // Values below 1 are stored as 1, so 0 or -3 both give 1; CurrentLevel applies the
                // same rule.
                _currentXPLevel = Mathf.Max(value, 1);
                Save();
            }
        }
        
        [SerializeField] private int _currentLevel = 1;
        public int CurrentLevel
        {
            get { return _currentLevel; }
            set
            {
                _currentLevel = Mathf.Max(value, 1);
                Save();
            }
        }
        
        [SerializeField] private int _levelXpBase = 100;
        [SerializeField] private float _levelXpModifier = 0.1f;
        
        #endregion
        
        // Saving
        public void Save()
        {
            GameSystem.ModelsController.Save(ModelType.Progression);
        }

        #region Helpers
        
        public int GetMaxXpForCurrentLevel()
        {
            // The XP needed grows linearly with XP level. With base 100 and modifier 0.1, level 1
            // gives 100 * 1.1 = 110 and level 5 gives 100 * 1.5 = 150; the cast drops any
            // fraction.
            return (int)(_levelXpBase * (1 + _currentXPLevel * _levelXpModifier));
        }

        #endregion
        
        public void Reset()
        {
            // Writing the fields directly skips the setters' per-property saves, and a single Save
            // follows. The visitors flag and the XP curve settings keep their values.
            _currentXp = 0;
            _currentXPLevel = 1;
            _currentLevel = 1;
            
            Save();
            Debug.Log("Reset Progression Model.");
        }
    }

    #endregion
}
