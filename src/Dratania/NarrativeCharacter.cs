using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// The asset's name is the character's name; each portrait is named after a NarrativeEmotionType.
    /// </summary>
    public class NarrativeCharacter : ScriptableObject
    {
        public Sprite[] Portraits;
    }
}
