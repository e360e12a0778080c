/*
 * Turns the game UI on or off by activating or deactivating one root object.
 */
using UnityEngine;

namespace Dratania
{
    public class GameUiController : MonoBehaviour
    {
        public enum GameUiState
        {
            Enabled,
            Disabled
        }

        [SerializeField]
        private GameObject _uiRoot;

        public void SetUiState(GameUiState state)
        {
            // Any state other than Enabled deactivates the root.
            _uiRoot.SetActive(state == GameUiState.Enabled);
        }
    }
}
