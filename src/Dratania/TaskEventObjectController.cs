using UnityEngine;

namespace Dratania
{
    public class TaskEventObjectController : MonoBehaviour
    {
        [SerializeField] private TaskEventObjects _taskEventObjects;

        /// <summary>
        /// Makes the type's prefab as a child of the iso object; null when it has none.
        /// </summary>
        public GameObject CreateTaskEventObjectOnType(TaskEventObject type, IsoObject isoObject)
        {
            var prefab = _taskEventObjects.GetTaskEventObjectPrefab(type);
            return prefab == null ? null : Instantiate(prefab, isoObject.transform);
        }

        public void DestroyObject(GameObject eventObject)
        {
            Destroy(eventObject);
        }
    }
}
