using System.Collections;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The start of the task system: runs the chains in order once the world has started.
    /// </summary>
    public class TasksController : AbstractInitializableController
    {
        [SerializeField]
        private TaskChain[] _taskChains;

        protected override void OnAwake()
        {
            GameEvents.OnWorldStarted.AddListener(OnWorldStarted);
        }

        private void OnDestroy()
        {
            GameEvents.OnWorldStarted.RemoveListener(OnWorldStarted);
        }

        private void OnWorldStarted(World world)
        {
            StartCoroutine(RunChains());
        }

        private IEnumerator RunChains()
        {
            foreach (var chain in _taskChains)
            {
                yield return chain.Run();
            }
        }
    }
}
