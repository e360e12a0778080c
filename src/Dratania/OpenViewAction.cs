/*
 * Pushes the stored view onto NavigationManager and waits on what Push returns; a restore does
 * nothing.
 */
using System.Collections;
using Gameworks;
using UnityEngine;

namespace Dratania
{
    public class OpenViewAction : AbstractTaskAction
    {
        public ViewName ViewName;
        
        public OpenViewAction(ViewName viewName)
        {
            this.ViewName = viewName;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            // A NotSet view is logged and not pushed.
            if (ViewName == ViewName.NotSet)
            {
                Debug.Log($"[OpenViewAction] Action <color=#ff0000>can't be executed</color> ViewName is: {ViewName}");
                yield break;
            }
            
            // The step stays active until the push's enumerator finishes, so the following step
            // runs only after the push has finished.
            yield return NavigationManager.Instance.Push(ViewName);
            
        }
    }
}
