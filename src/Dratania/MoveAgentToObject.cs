/*
 * Moves an agent object to a target object through the agent's NavMeshAgentControllerBase and
 * waits until the controller reports arrival; a restore jumps it there instantly instead.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class MoveAgentToObject : AbstractTaskAction
    {
        public IsoObject agentReference;
        public IsoObject targetReference;

        bool reachedDestination = false;

        public MoveAgentToObject(IsoObject isoObjectTarget, IsoObject isoObjectActor)
        {
            targetReference = isoObjectTarget;
            agentReference = isoObjectActor;
        }

        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            
            // Conditions are checked before the restore branch, so a restore also does nothing
            // when they fail.
            if (!ValidateConditions())
            {
                yield break;
            }
            
            // Both objects are looked up by their model's PrefabName, so the first world object
            // with each name is used.
            var target = World.Instance.GetFirstIsoObjectWithName(targetReference.IsoObjectModel.PrefabName);
            var actor = World.Instance.GetFirstIsoObjectWithName(agentReference.IsoObjectModel.PrefabName);
            var actorNavmeshController = actor.GetComponent<NavMeshAgentControllerBase>();

            if (restoreEndState)
            {
                actorNavmeshController.MoveToObjectInstant(target);
                yield break;
            }
            
            // Subscribing before MoveToObject means an arrival reported during that call still
            // sets the flag the loop below polls each frame.
            actorNavmeshController.OnReachedDestination += OnReachedDestination;
            
            actorNavmeshController.MoveToObject(target);

            while (!reachedDestination)
                yield return null;

            actorNavmeshController.OnReachedDestination -= OnReachedDestination;

        }

        public void OnReachedDestination()
        {
            reachedDestination = true;
        }
    }
}
