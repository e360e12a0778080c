/*
 * Sets a new WorldObjectState on the first world object matching the given IsoObject, in the same
 * frame and without yielding.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class ChangeStateAction : AbstractTaskAction
    {
        private IsoObject _isoObject;
        private WorldObjectState newState;
        
        public ChangeStateAction(IsoObject isoObject, WorldObjectState newState)
        {
            _isoObject = isoObject;
            this.newState = newState;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }
            
            // Unlike most actions here, unsatisfied conditions end the step without logging
            // anything.
            if (!ValidateConditions())
            {
                yield break;
            }
            
            if ( _isoObject != null)
            {
                // Only the first match changes; other objects of the same type keep their state,
                // and a missing match is only logged.
                var objectInWorld = World.Instance.GetFirstObjectOfType(_isoObject);
                
                if(objectInWorld != null)
                    objectInWorld.State = newState;
                else
                    Debug.Log("Couldn't find object in world");
            }
            else
                Debug.LogError("[ChangeStateAction] no  IsoObject");
        }
        
    }
}
