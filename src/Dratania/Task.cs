/*
 * A task runs its action data as a coroutine. It marks itself Available and announces its start,
 * then creates one action per data entry and gives it this task. It then awaits each action in
 * list order, marking each complete as it finishes. At the end it becomes CompleteTask and raises
 * the completed event. CreateAction turns each ActionType into its action class, passing the data
 * fields that type uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dratania
{
    [Serializable]
    public class Task
    {
        /// <summary>
        /// TaskChain sets this to the task's position in its array.
        /// </summary>
        public int Index;
        public TaskChain TaskChain;
        public bool IsExpeditionTask;
        public Expedition Expedition;
        public List<TaskActionData> OnAvailableTaskActionData = new List<TaskActionData>();

        /// <summary>
        /// Private and without SerializeField, so Unity does not serialize it; it starts at the
        /// enum's default value.
        /// </summary>
        private TaskState _state;

        public event Action<TaskState> OnStateChanged;

        public TaskState State
        {
            get { return _state; }
            // Unlike IsoObject.State, this raises the event even when the value does not change.
            set
            {
                _state = value;
                OnStateChanged?.Invoke(value);
            }
        }

        /// <summary>
        /// Builds every action first (a remover reaches the others through their data), then runs them in order.
        /// </summary>
        public IEnumerator Run()
        {
            State = TaskState.Available;
            GameEvents.OnTaskWillStart.Invoke(this);

            foreach (var data in OnAvailableTaskActionData)
            {
                // Running the task again replaces the actions stored on the same data entries.
                data.taskAction = CreateAction(data);
                data.taskAction.Task = this;
            }

            foreach (var data in OnAvailableTaskActionData)
            {
                // Each action runs to its end before the next one starts.
                yield return data.taskAction.ExecuteAction();
                data.taskAction.MarkActionAsComplete();
            }

            State = TaskState.CompleteTask;
            GameEvents.OnTaskCompleted.Invoke(this);
        }

        private static AbstractTaskAction CreateAction(TaskActionData d)
        {
            switch (d.ActionType)
            {
                case ActionType.PlaceBuilding: return new BuildTaskAction(d.GameObject);
                // Example: in the example chain, WaitSeconds with FloatValue 2 gives
                // WaitTimerAction(2), and EnableVisitors gives EnableVisitorsAction.
                case ActionType.StartNarrative:
                // Both narrative types create the same action from the narrative field.
                case ActionType.Narrative: return new NarrativeTaskAction(d.narrative);
                case ActionType.LaunchExpedition: return new ExpeditionTaskAction(d.ExpeditionData);
                case ActionType.WaitSeconds: return new WaitTimerAction(d.FloatValue);
                case ActionType.PlaceRoads: return new RoadTaskAction(d.NumberOfRoadPieces);
                case ActionType.MoveCamera: return new MoveCameraAction(d.IsoObject);
                case ActionType.DisableUI: return new DisableUIAction();
                case ActionType.EnableUI: return new EnableUIAction();
                case ActionType.OpenView: return new OpenViewAction(d.ViewName);
                case ActionType.CustomScript: return new ScriptedUITaskAction(d.scriptedBehaviour);
                case ActionType.WaitForBuilding: return new WaitForBuildingAction(d.IsoObject);
                case ActionType.EnableVisitors: return new EnableVisitorsAction();
                case ActionType.PopViewToRoot: return new PopViewToRootAction();
                case ActionType.AddEventObjectToWorldObject: return new AddEventObjectToWorldObjectAction(d.taskEventObject, d.IsoObject, d.removeIndex);
                case ActionType.RemoveEventAction: return new RemoveEventObjectAction(d.removeIndex);
                case ActionType.MoveAgentToObject: return new MoveAgentToObject(d.isoObjectTarget, d.isoObjectActor);
                case ActionType.ChangeState: return new ChangeStateAction(d.IsoObject, d.State);
                case ActionType.ReplaceObject: return new ReplaceObjectAction(d.IsoObject, d.GameObject);
                case ActionType.OpenMatch3: return new OpenM3Action();
                case ActionType.ZoomCamera: return new ZoomCameraAction(d.FloatValue);
                case ActionType.MoveAndZoomCamera: return new MoveAndZoomCameraAction(d.IsoObject, d.FloatValue);
                // Any type not listed above, including an unknown value, becomes a
                // MoveBuildingTutorialAction.
                default: // ActionType.MoveBuildingTutorial
                    return new MoveBuildingTutorialAction(d.IsoObject);
            }
        }
    }
}
