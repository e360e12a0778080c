/*
 * Calls NavigationManager.Pop once, then waits until the manager is no longer busy; a restore does
 * nothing.
 */
using System.Collections;
using Gameworks;

namespace Dratania
{
    public class PopViewToRootAction : AbstractTaskAction
    {
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }
            
            NavigationManager.Instance.Pop();
            yield return NavigationManager.Instance.WaitUntilNotBusy();
        }
    }
}
