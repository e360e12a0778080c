/*
 * Moves the camera over one second to the first world object matching the given IsoObject and
 * waits out that second, so the step ends when the move does.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Dratania
{
    public class MoveCameraAction : AbstractTaskAction
    {
        public IsoObject _isoObject;

        public MoveCameraAction(IsoObject isoObject)
        {
            _isoObject = isoObject;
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
            
            if ( _isoObject != null)
            {
                // Only the first matching object is used; if none is found, a message is logged
                // and the camera stays where it is.
                var objectInWorld = World.Instance.GetFirstObjectOfType(_isoObject);
                
                if(objectInWorld != null)
                {
                    var toPosition = objectInWorld.transform.position;
                    float duration = 1.0f;
                    
                    CameraController.Instance.Move(toPosition, objectInWorld.Is3D, duration);
                    // The wait matches the move duration, so with 1 second the next step begins as
                    // the camera arrives.
                    yield return new WaitForSeconds(duration);
                }
                else
                    Debug.Log("Couldn't find object in world");
            }
            else
                Debug.LogError("[MoveCameraAction] Can't move camera without the IsoObject");
        }
    }
}
