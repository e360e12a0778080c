using System.Collections.Generic;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// Loads persisted models by ModelType, caches them in a static dictionary and writes them to
    /// disk through Disk. Every cached model is saved when focus is lost, when the app pauses or
    /// quits, and when a scene other than Park is about to load. Models call Save on this
    /// controller, and Save writes only entries already in the cache, so a model has to go through
    /// Load before it can be saved.
    /// </summary>
    public class ModelsController : AbstractInitializableController
    {
        // Constants
        private static readonly string[] ModelFileNameMap = {"wallet", "habitat", "habitat_clouds", "progression", "animals", "tasks", "settings", "economy"};

        // Fields
        private static readonly Dictionary<ModelType, IPersistedModel> CachedModels = new Dictionary<ModelType, IPersistedModel>();

        // Settings
        public bool ShowLogs;

        protected override void OnAwake()
        {
            Disk.ShowLogs = ShowLogs;

            // Removed again in OnDestroy, so a destroyed controller no longer reacts to scene
            // loads.
            GameEvents.OnWillLoadSceneAfterDelayEvent.AddListener(OnWillLoadScene);
        }

        void OnDestroy()
        {
            GameEvents.OnWillLoadSceneAfterDelayEvent.RemoveListener(OnWillLoadScene);
        }

        void OnWillLoadScene(SceneNames scene, float delay)
        {
            if (scene != SceneNames.Park)
            {
                SaveAll();
            } 
        }

        void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                SaveAll();
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                SaveAll();
            }
        }

        void OnApplicationQuit()
        {
            SaveAll();
        }

        #region Load & Save

        public void Load<T>(ModelType modelType, ref T model) where T : IPersistedModel, new()
        {
            // A cached model takes precedence: the ref argument is replaced by the cached instance
            // and nothing is read from disk.
            if (CachedModels.ContainsKey(modelType))
            {
                model = (T) CachedModels[modelType];
                return;
            }
            
            // Disk.Load fills this instance, and caching it lets later Load and Save calls share
            // the same object.
            if(model == null)
                model = new T();
            
            Disk.Load(GetModelFileName(modelType), ref model);

            CachedModels[modelType] = model;
        }

        public void Save(ModelType modelType)
        {
            if (CachedModels.ContainsKey(modelType))
            {
                Disk.Save(CachedModels[modelType], GetModelFileName(modelType));
            }
        }

        public void SaveAll()
        {
            foreach (var kvp in CachedModels)
            {
                Save(kvp.Key);
            }
        }

        public void ResetAll()
        {
            foreach (var kvp in CachedModels)
            {
                kvp.Value.Reset();
            }
        }

        public static string GetModelFileName(ModelType modelType)
        {
            // The array is indexed by the enum's integer value, so its order must follow
            // ModelType: a value of 3 maps to "progression", and a value past the end throws
            // IndexOutOfRangeException.
            return ModelFileNameMap[(int) modelType];
        }

        #endregion
    }
}
