/*
 * Records task chain progress: chain and task indices, a position in each of the OnAvailable, Pre
 * and Post action lists, and the task state.
 */
using System;

namespace Dratania
{
    [Serializable]
    public struct TaskChainProgress
    {
        public bool Priority;
        public int TaskChainIndex;
        public int TaskIndex;
        public int TaskOnAvailableActionIndex;
        public int TaskPreActionIndex;
        public int TaskPostActionIndex;
        public TaskState state;
    }
}
