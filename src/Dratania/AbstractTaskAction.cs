/*
 * Base for task steps run as coroutines: each subclass implements ExecuteAction, most return at
 * once when restoreEndState is true, and most call ValidateConditions before acting.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public abstract class AbstractTaskAction
    {
        
        protected Task _task;
        
        /// <summary>
        /// Groups actions for undoing; RemoveEventObjectAction undoes the entries whose index
        /// equals its own positive value.
        /// </summary>
        protected int _removeIndex;
        
        [System.NonSerialized] 
        private bool _isComplete;
        
        
        public abstract IEnumerator ExecuteAction(bool restoreEndState = false);

        public virtual void RemoveAction()
        {
           
        }

        public virtual void MarkActionAsComplete()
        {
            _isComplete = true;
        }
        
        public Task Task
        {
            set { _task = value; }
        }

        public AbstractTaskActionCondition[] Conditions;
        
        /// <summary>
        /// A null or empty array counts as satisfied; otherwise the first unsatisfied condition
        /// returns false.
        /// </summary>
        public virtual bool ValidateConditions()
        {
            if (Conditions == null)
            {
                return true;
            }
            
            foreach (var condition in Conditions)
            {
                if (!condition.Satisfied())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
