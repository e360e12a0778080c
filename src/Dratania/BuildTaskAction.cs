/*
 * Places the reward prefab through World.PlaceObjectFromTaskReward and finishes only when that
 * enumerator does; a restore or failed conditions skip placement.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class BuildTaskAction : AbstractTaskAction
    {
        public GameObject _prefab;

        public BuildTaskAction(GameObject prefab)
        {
            _prefab = prefab;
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
            
            if ( _prefab != null)
            {
                // Yielding the returned enumerator resumes this coroutine after placement
                // completes, so the next task step waits for it.
                yield return World.Instance.PlaceObjectFromTaskReward(_prefab);
            }
            else
                Debug.LogError("[BuildTaskAction] Can't place a building without the IsoObject");
        }
    }
}
