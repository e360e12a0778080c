/*
 * Runs an expedition by switching the scene's Clouds object into destination selection for the
 * stored Expedition, then waits until that expedition completes.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class ExpeditionTaskAction : AbstractTaskAction
    {
        public Expedition Expedition;

        public ExpeditionTaskAction(Expedition data)
        {
            this.Expedition = data;
        }
        
        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            if (!ValidateConditions())
            {
                Debug.Log("[ExpeditionTaskAction] Conditions were not satisfied");
                yield break;
            }
            
            if (Expedition != null)
            {
                var clouds = Object.FindObjectOfType<Clouds>();

                // With no Clouds object in the scene, the step ends at once without logging
                // anything.
                if (clouds != null)
                {
                    // The object returned by EnableSelectDestinationMode supplies the wait, so the
                    // task stays on this step for the whole expedition.
                    yield return clouds.EnableSelectDestinationMode(Expedition).WaitForExpeditionCompletion();
                }
            }
            else
                Debug.LogError("[ExpeditionTaskAction] Can't proceed without the Expedition reference in place");
        }
    }
}
