/*
 * Moves the camera to the first world object matching the given IsoObject and zooms to the stored
 * level, both over one second. It then waits that second, so the next step starts after the camera
 * settles.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Dratania
{
    public class MoveAndZoomCameraAction : AbstractTaskAction
    {
        public IsoObject _isoObject;
        public float _zoomLevel;

        public MoveAndZoomCameraAction(IsoObject isoObject, float zoomLevel)
        {
            _isoObject = isoObject;
            _zoomLevel = zoomLevel;
        }

        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            if (!ValidateConditions())
            {
                Debug.Log("[MoveAndZoomCameraAction] Conditions were not satisfied");
                yield break;
            }
            
            if ( _isoObject != null)
            {
                var objectInWorld = World.Instance.GetFirstObjectOfType(_isoObject);
                // If no matching object is found, the step only logs and ends without moving the
                // camera.
                if (objectInWorld != null)
                {
                    var toPosition = objectInWorld.transform.position;
                    // The same value drives the move, the zoom and the wait, so changing it here
                    // keeps all three in step.
                    float duration = 1f;
                    
                    Debug.Log("Move and zoom to: " + objectInWorld.name);
                        
                    // Move and zoom start back to back and run together; the WaitForSeconds below
                    // is what holds the step.
                    CameraController.Instance.Move(toPosition, objectInWorld.Is3D, duration);
                    CameraController.Instance.Zoom(_zoomLevel, duration);
                    yield return new WaitForSeconds(duration);
                }
                else
                    Debug.Log("Couldn't find object in world");
            }
            else
                Debug.LogError("[MoveAndZoomCameraAction] Can't move/zoom camera without the IsoObject");
        }
    }
}
