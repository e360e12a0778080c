/*
 * Undoes earlier actions of the same task that share this action's remove index by calling
 * RemoveAction on each. The Task property must be set before execution, because the loop reads its
 * OnAvailableTaskActionData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dratania
{
    public class RemoveEventObjectAction : AbstractTaskAction
    {
        public RemoveEventObjectAction(int removeIndex)
        {
            _removeIndex = removeIndex;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }
            
            foreach (TaskActionData actionData in _task.OnAvailableTaskActionData)
            {
                // Only a positive index matches, so entries left at the default -1 never match;
                // entries of type RemoveEventAction are skipped.
                if(_removeIndex > 0 && actionData.removeIndex == _removeIndex && actionData.ActionType != ActionType.RemoveEventAction)
                {
                    actionData.taskAction.RemoveAction();
                }
            }
            
            yield return null;
        }
    }
}
