/*
 * Starts a level through the scenes controller, then waits one frame; a restore does nothing.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class OpenM3Action : AbstractTaskAction
    {
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)  
                yield break;
            
            GameSystem.ScenesController.PlayLevel();

            yield return null;
        }
    }
}
