using System.Collections;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// A controller that GameSystem initializes in order at start.
    /// </summary>
    public abstract class AbstractInitializableController : MonoBehaviour
    {
        private void Awake()
        {
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        public virtual IEnumerator Initialize()
        {
            yield break;
        }
    }
}
