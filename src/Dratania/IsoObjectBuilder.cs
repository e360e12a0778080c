using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// Marks an object under construction.
    /// </summary>
    public class IsoObjectBuilder : MonoBehaviour
    {
    }
}
