using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The sprites of an object's states.
    /// </summary>
    public class WorldObjectData : MonoBehaviour
    {
        public Sprite DefaultSprite;
        public Sprite BrokenSprite;
        public Sprite UnderConstructionSprite;
    }
}
