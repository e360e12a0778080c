/*
 * Turns on visitors in the progression model, even when restoring; the property setter saves the
 * model at once.
 */
using System.Collections;

namespace Dratania
{
    public class EnableVisitorsAction : AbstractTaskAction
    {
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            GameSystem.ProgressionController.GetModel().VisitorsEnabled = true;
            yield return null;
        }
    }
}
