/*
 * A task step that starts a camera zoom to a set level and ends once the zoom's fixed one-second
 * duration has passed.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class ZoomCameraAction : AbstractTaskAction
    {
        public float _zoomLevel;

        public ZoomCameraAction(float zoomLevel)
        {
            _zoomLevel = zoomLevel;
        }

        /// <summary>
        /// Zooms over one second and waits for it.
        /// </summary>
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            if (!ValidateConditions())
            {
                Debug.Log("[ZoomCameraAction] Conditions were not satisfied");
                yield break;
            }

            float duration = 1f;
            CameraController.Instance.Zoom(_zoomLevel, duration);
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0.5 this step lasts two
            // real seconds.
            yield return new WaitForSeconds(duration);
        }
    }
}
