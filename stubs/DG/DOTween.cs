// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Holds the running tweens, in creation order, and ticks them from a hidden component that the
    /// first tween creates. Tweens whose engine-object target is destroyed are dropped silently.
    /// </summary>
    public static class DOTween
    {
        static readonly List<Tween> _tweens = new List<Tween>();
        static TweenRunner _runner;

        /// <summary>Tweens a float through a getter and setter; it has no target.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Float(null, getter, setter, endValue, duration);
        }

        public static Sequence Sequence() => Add(new Sequence());

        /// <summary>Stops every tween on the target, but not one inside a sequence; complete first jumps it to its end and calls its OnComplete.</summary>
        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in _tweens.ToArray())
            {
                if (!t.Has(target) || !_tweens.Remove(t))
                    continue;
                n++;
                if (complete && !t.Dead())
                {
                    t.Goto(0f, true);
                    t.Fire();
                }
            }
            return n;
        }

        public static bool IsTweening(object target) => _tweens.Exists(t => t.Has(target));

        internal static T Add<T>(T t) where T : Tween
        {
            if (_runner == null)
            {
                _tweens.Clear();
                _runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            _tweens.Add(t);
            return t;
        }

        /// <summary>A sequence takes the tween over, so it is no longer ticked on its own.</summary>
        internal static void Own(Tween t) => _tweens.Remove(t);

        internal static void Clear() => _tweens.Clear();

        /// <summary>Moves each tween on by dt; callbacks may kill or create tweens meanwhile.</summary>
        internal static void Tick(float dt)
        {
            foreach (Tween t in _tweens.ToArray())
            {
                if (!_tweens.Contains(t))
                    continue;
                if (t.Dead())
                    _tweens.Remove(t);
                else if (t.Goto(t._pos += dt, false) && _tweens.Remove(t))
                    t.Fire();
            }
        }

        internal static Tweener Float(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration)
        {
            float from = 0f;
            return Add(new Tweener(target, duration, () => from = get(), e => set(e == 1f ? end : from + (end - from) * e)));
        }

        internal static Tweener Vector(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration)
        {
            Vector3 from = Vector3.zero;
            return Add(new Tweener(target, duration, () => from = get(), e => set(e == 1f ? end : from + (end - from) * e)));
        }
    }
}
