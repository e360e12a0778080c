/*
 * Serializable configuration of one task action: an ActionType plus the fields the different kinds
 * of action read, with taskAction holding the action built from it.
 */
using UnityEngine;

namespace Dratania
{ 
    [System.Serializable]
    public class TaskActionData
    {
        public ActionType ActionType;
        public IsoObject IsoObject;
        public GameObject GameObject;
        public Expedition ExpeditionData;
        public float FloatValue;
        public int NumberOfRoadPieces;
        public ViewName ViewName;
        public CustomTaskActionName scriptedBehaviour;
        public NarrativeActionData narrative;
        public TaskEventObject taskEventObject;
        public IsoObject isoObjectActor;
        public IsoObject isoObjectTarget;
        public AbstractTaskAction taskAction;
        public WorldObjectState State;
        /// <summary>
        /// Defaults to -1, which RemoveEventObjectAction never matches because it acts only on a
        /// positive index.
        /// </summary>
        public int removeIndex = -1;

        public bool ValidateConditions()
        {
            return true;
        }
    }
}
