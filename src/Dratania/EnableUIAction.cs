/*
 * Sets the scene's GameUiController to Enabled; it runs even when restoring and checks no
 * conditions.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class EnableUIAction : AbstractTaskAction
    {
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            var controller = Object.FindObjectOfType<GameUiController>();
            // With no controller in the scene, nothing happens.
            if (controller != null)
            {
                controller.SetUiState(GameUiController.GameUiState.Enabled);
            }
            
            yield break;
        }
    }
}
