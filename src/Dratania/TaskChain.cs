/*
 * An asset holding an ordered array of tasks. When enabled it numbers its tasks and links them to
 * itself. Run executes the tasks one after another and raises the chain-completed event after the
 * last one, even when the array is null.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class TaskChain : ScriptableObject
    {
        public int Index;
        public Task[] Tasks;

        /// <summary>
        /// Stamps each task's Index (its array position) and chain, as HabitatExpeditions does.
        /// </summary>
        private void OnEnable()
        {
            Setup();
        }

        private void Setup()
        {
            // A newly created asset can have no array yet.
            if (Tasks == null)
            {
                return;
            }

            for (var i = 0; i < Tasks.Length; i++)
            {
                Tasks[i].Index = i;
                Tasks[i].TaskChain = this;
            }
        }

        public IEnumerator Run()
        {
            if (Tasks != null)
            {
                foreach (var task in Tasks)
                {
                    // Each task finishes completely before the next one starts.
                    yield return task.Run();
                }
            }

            GameEvents.OnTaskChainCompleted.Invoke(this);
        }
    }
}
