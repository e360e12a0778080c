/*
 * A ScriptableObject asset that maps TaskEventObject values to prefab references.
 * GetTaskEventObjectPrefab returns the matching prefab, or logs an error and returns null.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TaskEventObjects", menuName = "TaskEvent/Objects", order = 1)]
public class TaskEventObjects : ScriptableObject
{
    [Header("Task event objects")]
    public GameObject smoke;
    public GameObject fancy;

    public GameObject GetTaskEventObjectPrefab(TaskEventObject source)
    {
        GameObject o = null;
        switch (source)
        {
            case TaskEventObject.Smoke:
                o = smoke;
                break;
            case TaskEventObject.FancyAutoDestroyed:
                o = fancy;
                break;
            default:
                Debug.LogError("TaskEventObjects: The source " + source.ToString() + " is not defined!");
                break;
        }

        // This catches both an undefined source and a prefab field left unassigned. An undefined
        // source therefore logs two errors.
        if (o == null)
        {
            Debug.LogError("TaskEventObjects: The source " + source.ToString() + " does not have a GameObjecty defined");
        }
        return o;
    }
}
