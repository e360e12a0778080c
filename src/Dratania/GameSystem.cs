/*
 * Publishes the controllers on this object through static properties in Awake, so any script can
 * reach them. Start then runs each AbstractInitializableController's Initialize in turn, waiting
 * for each one to finish. After the last one it loads the park scene through ScenesController.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The start: gives the loader scene's controllers to every script, initializes them in order
    /// and then loads the park.
    /// </summary>
    public class GameSystem : MonoBehaviour
    {
        public static AudioController AudioController { get; private set; }
        public static SettingsController SettingsController { get; private set; }
        public static ModelsController ModelsController { get; private set; }
        public static ProgressionController ProgressionController { get; private set; }
        public static CurrencyController CurrencyController { get; private set; }
        public static ScenesController ScenesController { get; private set; }
        public static TaskEventObjectController TaskEventObjectController { get; private set; }

        /// <summary>
        /// Unity runs Awake before any Start, so controllers initializing in Start can already use
        /// these properties.
        /// </summary>
        private void Awake()
        {
            AudioController = GetComponent<AudioController>();
            SettingsController = GetComponent<SettingsController>();
            ModelsController = GetComponent<ModelsController>();
            ProgressionController = GetComponent<ProgressionController>();
            CurrencyController = GetComponent<CurrencyController>();
            ScenesController = GetComponent<ScenesController>();
            TaskEventObjectController = GetComponent<TaskEventObjectController>();
        }

        private IEnumerator Start()
        {
            // Components come back in their order on the object, and each Initialize finishes
            // before the next one begins.
            foreach (var controller in GetComponents<AbstractInitializableController>())
            {
                yield return controller.Initialize();
            }

            Debug.Log("[GameSystem] Initialized");
            // The park loads only after every controller has finished, and only after
            // ScenesController's delay.
            ScenesController.LoadScene(SceneNames.Park);
        }
    }
}
