/*
 * Declares concrete UnityEvent subclasses, one per payload type, and GameEvents holds one static
 * instance of each as a global hub that systems invoke and subscribe to. Because the instances are
 * static, they outlive scenes and every object that listens to them. A subscriber must remove its
 * own handlers, or Dispose clears the listeners of all fifteen events at once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Dratania
{
	/// <summary>
	/// Each subclass fixes the argument type its listeners receive, so a handler such as
	/// Tracker.TaskCompleted(Task) can be added to OnTaskCompleted directly.
	/// </summary>
	public class TaskStartFailedNoStarsEvent : UnityEvent<Task> {}
	public class NewTaskAvailableEvent : UnityEvent<Task> {}
	public class TaskWillStartEvent : UnityEvent<Task> {}
	public class TaskStartedEvent : UnityEvent<Task> {}
	public class TaskWillCompleteEvent : UnityEvent<Task> {}
	public class TaskCompletedEvent : UnityEvent<Task> {}
	public class TaskChainCompletedEvent : UnityEvent<TaskChain> {}
	public class NewExpeditionAvailableEvent : UnityEvent<Expedition> {}
	public class ExpeditionCompletedEvent : UnityEvent<Expedition> {}
	public class CurrencyTransferEvent : UnityEvent<CurrencyTransfer> {}
	public class OnXPChangedEvent : UnityEvent<int> {}
	public class OnLevelChangedEvent : UnityEvent<int> {}
	public class OnBuildingPlacedEvent : UnityEvent<WorldObjectData> {}
	public class OnWorldStarted : UnityEvent<World> {}
	public class OnWillLoadNewSceneEvent : UnityEvent<SceneNames, float> {}

    public static class GameEvents
    {
        /// <summary>
        /// Static initializers create each event once, the first time GameEvents is used, and the
        /// same instances then last for the rest of the run.
        /// </summary>
        public static TaskStartFailedNoStarsEvent OnTaskStartFailedNoStarsEvent = new TaskStartFailedNoStarsEvent();
        /// <summary>
        /// The field and type names differ here and on the next line: OnNewTaskAccepted is a
        /// NewTaskAvailableEvent and OnTaskCompleteStarted is a TaskStartedEvent, so subscribe by
        /// field name.
        /// </summary>
        public static NewTaskAvailableEvent OnNewTaskAccepted = new NewTaskAvailableEvent();
        public static TaskStartedEvent OnTaskCompleteStarted = new TaskStartedEvent();
        public static TaskWillStartEvent OnTaskWillStart = new TaskWillStartEvent();
        public static TaskWillCompleteEvent OnTaskWillComplete = new TaskWillCompleteEvent();
        public static TaskCompletedEvent OnTaskCompleted = new TaskCompletedEvent();
        public static TaskChainCompletedEvent OnTaskChainCompleted = new TaskChainCompletedEvent();
        public static NewExpeditionAvailableEvent OnNewExpeditionAvailable = new NewExpeditionAvailableEvent();
        public static ExpeditionCompletedEvent OnExpeditionCompleted = new ExpeditionCompletedEvent();
		public static CurrencyTransferEvent OnCurrencyTransfer = new CurrencyTransferEvent();
		public static OnXPChangedEvent OnXpChangedEvent = new OnXPChangedEvent();
		public static OnLevelChangedEvent OnLevelChangedEvent = new OnLevelChangedEvent();
		public static OnWillLoadNewSceneEvent OnWillLoadSceneAfterDelayEvent = new OnWillLoadNewSceneEvent();
        public static OnBuildingPlacedEvent OnBuildingPlacedEvent = new OnBuildingPlacedEvent();
        /// <summary>
        /// This field has the same name as its type. Inside GameEvents, OnWorldStarted in an
        /// expression means this field, and in a type position it means the class.
        /// </summary>
        public static OnWorldStarted OnWorldStarted = new OnWorldStarted();

        // On Dispose
        public static void Dispose()
        {
            // RemoveAllListeners drops the handlers added with AddListener. A new event field also
            // needs a line here, or its handlers, and the objects they reference, stay reachable
            // through the static field after Dispose.
            OnTaskStartFailedNoStarsEvent.RemoveAllListeners();
            OnNewTaskAccepted.RemoveAllListeners();
            OnTaskCompleteStarted.RemoveAllListeners();
            OnTaskWillStart.RemoveAllListeners();
            OnTaskWillComplete.RemoveAllListeners();
            OnTaskCompleted.RemoveAllListeners();
            OnTaskChainCompleted.RemoveAllListeners();
            OnNewExpeditionAvailable.RemoveAllListeners();
            OnExpeditionCompleted.RemoveAllListeners();
			OnCurrencyTransfer.RemoveAllListeners();
			OnXpChangedEvent.RemoveAllListeners();
			OnWillLoadSceneAfterDelayEvent.RemoveAllListeners();
			OnLevelChangedEvent.RemoveAllListeners();
            OnBuildingPlacedEvent.RemoveAllListeners();
            OnWorldStarted.RemoveAllListeners();
        }
    }
}
