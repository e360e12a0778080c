/*
 * Pauses the task for Seconds; a restore waits zero seconds instead, and no conditions are
 * checked.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class WaitTimerAction : AbstractTaskAction
    {
        public float Seconds;

        public WaitTimerAction(float seconds)
        {
            Seconds = seconds;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            var time = restoreEndState ? 0 : Seconds;
            yield return new WaitForSeconds(time);
        }
    }
}
