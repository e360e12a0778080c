/*
 * Puts road input into road mode, waits until the world reports that the required number of roads
 * has been added, then leaves road mode.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class RoadTaskAction : AbstractTaskAction
    {
        public int numRoads;

        public RoadTaskAction(int numRoads)
        {
            this.numRoads = numRoads;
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

            // A count of zero or less only logs an error and never enters road mode.
            if (numRoads > 0)
            {
                RoadInput.Instance.EnableRoadMode(null);
                yield return World.Instance.WaitForAddingRoads(numRoads);
                // Runs only after the wait completes, so road mode stays on until all numRoads
                // pieces are placed.
                RoadInput.Instance.DisableRoadMode();
            }
            else
                Debug.LogError("[RoadTaskAction] roads to add is 0?");
        }
    }
}
