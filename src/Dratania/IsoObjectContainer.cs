using UnityEngine;

namespace Dratania
{
    public class IsoObjectContainer : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] _objects;

        /// <summary>
        /// Shows the objects it holds.
        /// </summary>
        public void Init()
        {
            foreach (var o in _objects)
                o.SetActive(true);
        }
    }
}
