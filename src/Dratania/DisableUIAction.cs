/*
 * Sets the scene's GameUiController to Disabled; it runs even when restoring and checks no
 * conditions.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class DisableUIAction : AbstractTaskAction
    {
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            var controller = Object.FindObjectOfType<GameUiController>();
            // With no controller in the scene, nothing happens.
            if (controller != null)
            {
                controller.SetUiState(GameUiController.GameUiState.Disabled);
            }

            yield break;
        }
    }
}
