/*
 * A task step that ends only once the world holds an object with the same prefab name as the given
 * one, checking once per frame.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class WaitForBuildingAction : AbstractTaskAction
    {
        public IsoObject _isoObject;

        public WaitForBuildingAction(IsoObject isoObject)
        {
            _isoObject = isoObject;
        }

        /// <summary>
        /// Waits until the world holds an object of the same prefab.
        /// </summary>
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                // When restoring the end state there is nothing to wait for, so the step ends at
                // once.
                yield break;
            }

            // Failed conditions end the step at once with only a log, so no waiting happens.
            if (!ValidateConditions())
            {
                Debug.Log("[WaitForBuildingAction] Conditions were not satisfied");
                yield break;
            }

            if (_isoObject != null)
            {
                // World searches only its registered objects by IsoObjectModel.PrefabName, so an
                // unregistered match never ends this loop.
                while (World.Instance.GetFirstObjectOfType(_isoObject) == null)
                {
                    yield return null;
                }
            }
            else
                Debug.LogError("[WaitForBuildingAction] Can't wait for a building without the IsoObject");
        }
    }
}
