/*
 * Opens views by name and closes them last-in first-out, keeping the open ones in a list that
 * works as a stack. Push is a coroutine that first waits until no earlier push or pop is still
 * settling. Pop runs at once without waiting, but it still marks the manager busy. Each mark adds
 * to a shared count, and its own coroutine takes it off one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using Dratania;
using UnityEngine;

namespace Gameworks
{
    /// <summary>
    /// A stack of views, each a GameObject named after its ViewName. A push or pop keeps it busy for one frame.
    /// </summary>
    public class NavigationManager : Singleton<NavigationManager>
    {
        /// <summary>
        /// Looked up by GameObject name equal to ViewName.ToString(). Null entries are skipped and
        /// the first match wins.
        /// </summary>
        [SerializeField]
        private List<GameObject> _views = new List<GameObject>();

        private readonly List<GameObject> _stack = new List<GameObject>();
        /// <summary>
        /// A count rather than a flag, so overlapping marks each last their own frame. Example: two
        /// marks in one frame give 2, and both drop on the next frame.
        /// </summary>
        private int _busy;

        public IEnumerator Push(ViewName viewName)
        {
            yield return WaitUntilNotBusy();

            var view = _views.Find(v => v != null && v.name == viewName.ToString());
            if (view == null)
            {
                Debug.LogError("[NavigationManager] No view named " + viewName);
                yield break;
            }

            view.SetActive(true);
            _stack.Add(view);
            MarkBusy();
            // The caller yielding on Push resumes one frame after the view is activated.
            yield return null;
        }

        public void Pop()
        {
            if (_stack.Count == 0)
            {
                Debug.Log("[NavigationManager] Nothing to pop");
                return;
            }

            var view = _stack[_stack.Count - 1];
            _stack.RemoveAt(_stack.Count - 1);
            view.SetActive(false);
            MarkBusy();
        }

        public IEnumerator WaitUntilNotBusy()
        {
            while (_busy > 0)
            {
                yield return null;
            }
        }

        public bool IsOpen(ViewName viewName)
        {
            // Searches the whole stack and not just the top, so a view covered by another still
            // counts as open.
            return _stack.Exists(v => v != null && v.name == viewName.ToString());
        }

        private void MarkBusy()
        {
            _busy++;
            StartCoroutine(EndBusy());
        }

        private IEnumerator EndBusy()
        {
            yield return null;
            _busy--;
        }
    }
}
