/*
 * Loads scenes by build index after a delay, raising an event with the scene and the delay first
 * so listeners can act during the wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Dratania
{
    public class ScenesController : MonoBehaviour
    {
        [SerializeField] private float _loadDelay = 1f;

        /// <summary>
        /// Announces the scene, then loads it after the delay.
        /// </summary>
        public void LoadScene(SceneNames scene)
        {
            GameEvents.OnWillLoadSceneAfterDelayEvent.Invoke(scene, _loadDelay);
            StartCoroutine(LoadAfterDelay(scene));
        }

        public void PlayLevel()
        {
            LoadScene(SceneNames.Match3);
        }

        private IEnumerator LoadAfterDelay(SceneNames scene)
        {
            yield return new WaitForSeconds(_loadDelay);
            Debug.Log("[ScenesController] Loading " + scene);
            // The enum value is used as the build index; Scenes.cs tests buildIndex against the
            // same cast.
            SceneManager.LoadScene((int)scene);
        }
    }
}
