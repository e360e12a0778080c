/*
 * Swaps a world object matching the given IsoObject for the stored GameObject through
 * World.ReplaceObject, in the same frame, so the step ends without yielding.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class ReplaceObjectAction : AbstractTaskAction
    {
        public IsoObject _isoObject;
        public GameObject NewData;

        public ReplaceObjectAction(IsoObject isoObject, GameObject newObject)
        {
            _isoObject = isoObject;
            NewData = newObject;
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

            // Only the IsoObject is checked here; NewData is passed on as it is, null included.
            if (_isoObject != null)
                World.Instance.ReplaceObject(_isoObject, NewData);
            else
                Debug.LogError("[ReplaceObjectAction] Can't replace a building without the IsoObject");
        }
    }
}
