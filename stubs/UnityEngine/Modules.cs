// Engine stand-in: the engine's events, scene management and UI components, as the game's scripts
// use them. Scenes hold nothing here: the host builds a loaded scene's objects (sceneLoaded).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// Only listeners added at run time are kept and invoked here; Unity's UnityEvent also invokes
    /// the persistent calls wired up in the inspector.
    /// </summary>
    public abstract class UnityEventBase<TAction> where TAction : Delegate
    {
        protected readonly List<TAction> _listeners = new List<TAction>();
        public void AddListener(TAction call) => _listeners.Add(call);
        public void RemoveListener(TAction call) => _listeners.Remove(call);
        public void RemoveAllListeners() => _listeners.Clear();
    }

    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) { foreach (var call in _listeners.ToArray()) call(arg0); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase<UnityAction<T0, T1>>
    {
        public void Invoke(T0 arg0, T1 arg1) { foreach (var call in _listeners.ToArray()) call(arg0, arg1); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int _active;
        internal static int? _pending;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => new Scene { buildIndex = _active };

        /// <summary>The scene is loaded at the start of the next frame, as in the engine.</summary>
        public static void LoadScene(int sceneBuildIndex) => _pending = sceneBuildIndex;

        /// <summary>
        /// Any index given to LoadScene becomes the active scene here, with no check against the
        /// build list, which Unity makes.
        /// </summary>
        internal static void LoadPending()
        {
            if (_pending == null) return;
            _active = _pending.Value;
            _pending = null;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            _active = 0;
            _pending = null;
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        [SerializeField] private Color _color = Color.white;
        public Color color { get { return _color; } set { _color = value; } }
    }

    public class Image : Graphic
    {
        [SerializeField] private Sprite _sprite;
        [SerializeField] private float _fillAmount = 1f;
        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp01(value); } }
    }

    public class RawImage : Graphic { }

    public class Text : Graphic
    {
        [SerializeField] private string _text = "";
        public string text { get { return _text; } set { _text = value; } }
    }
}
