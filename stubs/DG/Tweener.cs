// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
using System;

namespace DG.Tweening
{
    /// <summary>A tween of one value, given as a start reader and an eased-fraction writer.</summary>
    public class Tweener : Tween
    {
        readonly Action _startup;
        readonly Action<float> _apply;

        internal Tweener(object target, float duration, Action startup, Action<float> apply)
        {
            _target = target;
            _duration = duration;
            _startup = startup;
            _apply = apply;
        }

        internal override void Startup() => _startup();

        internal override void Apply(float e, bool end) => _apply(e);
    }
}
