/*
 * Shows one narrative line: it sets the text, the character's name and the portrait matching the
 * emotion. The coroutine ends only when the view closes, so a task action can wait on it.
 */
using System;
using System.Collections;
using Gameworks;
using UnityEngine;
using UnityEngine.UI;

namespace Dratania
{
    public class NarrativeManager : Singleton<NarrativeManager>
    {
        [SerializeField]
        private Text _text;

        [SerializeField]
        private Text _characterName;

        [SerializeField]
        private Image _portrait;

        /// <summary>
        /// Fills the Narrative view, pushes it and waits until it is popped.
        /// </summary>
        public IEnumerator ShowNarrative(NarrativeActionData data)
        {
            _text.text = data.text;
            _characterName.text = data.character.name;
            // Picks the portrait whose name equals the emotion's enum name; if none matches,
            // Array.Find returns null and no sprite is shown.
            _portrait.sprite = Array.Find(data.character.Portraits, p => p != null && p.name == data.emotion.ToString());

            yield return NavigationManager.Instance.Push(ViewName.Narrative);

            // Polled once per frame until the view is no longer open.
            while (NavigationManager.Instance.IsOpen(ViewName.Narrative))
            {
                yield return null;
            }
        }
    }
}
