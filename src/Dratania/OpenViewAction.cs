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

            // Only logs a NotSet view; it is still pushed afterwards.
            if (ViewName == ViewName.NotSet)
            {
                Debug.Log($"[OpenViewAction] Action <color=#ff0000>can't be executed</color> ViewName is: {ViewName}");
            }
            
            yield return NavigationManager.Instance.Push(ViewName);
            
        }
    }
}
