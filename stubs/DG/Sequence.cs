// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// A timeline of child tweens, which it owns and plays; its ease (Linear by default) bends the
    /// timeline. It completes, with its children's callbacks, when the last child ends.
    /// </summary>
    public class Sequence : Tween
    {
        readonly List<Tween> _children = new List<Tween>();
        float _lastAt;

        internal Sequence()
        {
            _ease = Ease.Linear;
        }

        internal override float Duration
        {
            get
            {
                float d = 0f;
                foreach (Tween c in _children)
                    d = System.Math.Max(d, c._at + c.Length);
                return d;
            }
        }

        /// <summary>Puts the tween at the start, moving every other child later by its length.</summary>
        public Sequence Prepend(Tween t)
        {
            foreach (Tween c in _children)
                c._at += t.Length;
            return Add(t, 0f);
        }

        /// <summary>Plays the tween alongside the child added last.</summary>
        public Sequence Join(Tween t) => Add(t, _lastAt);

        Sequence Add(Tween t, float at)
        {
            DOTween.Own(t);
            t._at = _lastAt = at;
            _children.Add(t);
            return this;
        }

        internal override void Startup() { }

        internal override void Apply(float e, bool end)
        {
            float time = e * Duration;
            foreach (Tween c in _children.ToArray())
                c.Goto(time - c._at, end);
        }

        internal override bool Dead() => _children.Exists(c => c.Dead());

        internal override void Fire()
        {
            foreach (Tween c in _children.ToArray())
                c.Fire();
            base.Fire();
        }
    }
}
