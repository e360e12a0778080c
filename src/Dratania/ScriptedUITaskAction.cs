/*
 * Runs the custom script named by the stored CustomTaskActionName through CustomTaskActionsHolder
 * and waits for it, unless the step is restoring or its conditions fail.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dratania
{
    public class ScriptedUITaskAction : AbstractTaskAction
    {
        public CustomTaskActionName script;
        
        public ScriptedUITaskAction(CustomTaskActionName scriptedUiBehaviour)
        {
            script = scriptedUiBehaviour;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            if (!ValidateConditions())
            {
                Debug.Log("[BuildTaskAction] Conditions were not satisfied");
                yield break;
            }
            
            // The step stays here until the enumerator returned by RunScript finishes.
            yield return CustomTaskActionsHolder.Instance.RunScript(script);
        }
    }
}
