using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// Marks an object the habitat editor can move.
    /// </summary>
    public class EditableIsoObject : MonoBehaviour
    {
        public EditableObjectState State { get; set; }
    }
}
