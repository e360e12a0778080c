/*
 * Creates a task event object on the first world object matching _isoObject and keeps a reference
 * to it, so that a later RemoveAction can destroy it. RemoveEventObjectAction makes that call for
 * entries that share this action's remove index.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class AddEventObjectToWorldObjectAction : AbstractTaskAction
    {
        public IsoObject _isoObject;
        public TaskEventObject Source;

        private GameObject addedObject;

        public AddEventObjectToWorldObjectAction(TaskEventObject source, IsoObject isoObject, int removeIndex)
        {
            _isoObject = isoObject;
            Source = source;
            _removeIndex = removeIndex;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            // A restore skips creation, so addedObject stays null and RemoveAction then does
            // nothing.
            if (restoreEndState)
            {
                yield break;
            }

            if(!ValidateConditions())
            {
                Debug.Log("[TaskAvailableAction] Conditions were not satisfied");
                yield break;
            }
            
            if ( _isoObject != null)
            {                
                addedObject = GameSystem.TaskEventObjectController.CreateTaskEventObjectOnType(Source, World.Instance.GetFirstObjectOfType(this._isoObject));
                // Waits one frame after creating the object before the step ends.
                yield return null;
            }
            else
                Debug.LogError("[TaskAvailableAction] Can't start action without the WorldObjectData");
        }

        public override void RemoveAction()
        {
            // Only destroys something this instance created.
            if (addedObject != null)
            {
                GameSystem.TaskEventObjectController.DestroyObject(addedObject);
            }
        }
    }
}
