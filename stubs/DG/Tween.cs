// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// A timed change: waits its delay, then plays its duration (times its loops) through its ease.
    /// Positions are measured from creation, delay included.
    /// </summary>
    public abstract class Tween
    {
        /// <summary>Overshoot of the Back eases (1.70158 by default), amplitude of the Elastic ones.</summary>
        public float easeOvershootOrAmplitude = 1.70158f;

        internal object _target;
        internal float _delay, _duration, _pos, _at;
        internal Ease _ease = Ease.OutQuad;
        internal int _loops = 1;
        internal LoopType _loopType;
        internal TweenCallback _onComplete;
        bool _started;

        internal virtual float Duration => _duration;

        /// <summary>Delay plus every loop (one loop when infinite).</summary>
        internal float Length => _delay + Math.Max(Duration, 0f) * Math.Max(_loops, 1);

        /// <summary>Reads the start values, once, when the delay is over.</summary>
        internal abstract void Startup();

        /// <summary>Shows the eased fraction e; end is true for the final state.</summary>
        internal abstract void Apply(float e, bool end);

        internal virtual bool Has(object target) => target != null && ReferenceEquals(_target, target);

        /// <summary>True when the target is an engine object that has been destroyed.</summary>
        internal virtual bool Dead() => _target is UnityEngine.Object o && o == null;

        internal virtual void Fire() => _onComplete?.Invoke();

        /// <summary>Moves to pos (or to the very end); returns true once the end is reached.</summary>
        internal bool Goto(float pos, bool toEnd)
        {
            if (pos < _delay && !toEnd)
                return false;
            if (!_started)
            {
                _started = true;
                Startup();
            }
            float d = Duration, t = pos - _delay;
            int n = Math.Max(_loops, 1), k;
            bool end = toEnd || d <= 0f || (_loops >= 0 && t >= d * n);
            float f;
            if (end)
            {
                k = n - 1;
                f = 1f;
            }
            else
            {
                k = (int)(t / d);
                f = (t - k * d) / d;
            }
            if (_loopType == LoopType.Yoyo && k % 2 == 1)
                f = 1f - f;
            Apply(f <= 0f ? 0f : f >= 1f ? 1f : Evaluate(f), end && f >= 1f);
            return end;
        }

        float Evaluate(float t)
        {
            float s = easeOvershootOrAmplitude, u = t - 1f;
            switch (_ease)
            {
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutSine: return (1f - MathF.Cos(MathF.PI * t)) / 2f;
                case Ease.OutCubic: return 1f + u * u * u;
                case Ease.InExpo: return MathF.Pow(2f, 10f * u);
                case Ease.OutExpo: return 1f - MathF.Pow(2f, -10f * t);
                case Ease.InOutExpo:
                    return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : 1f - MathF.Pow(2f, 10f - 20f * t) / 2f;
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: return u * u * ((s + 1f) * u + s) + 1f;
                case Ease.OutElastic:
                    // Period 0.3; an amplitude below 1 counts as 1.
                    float p = 0.3f, a = Math.Max(s, 1f), q = p / (2f * MathF.PI) * MathF.Asin(1f / a);
                    return a * MathF.Pow(2f, -10f * t) * MathF.Sin((t - q) * 2f * MathF.PI / p) + 1f;
                case Ease.OutBounce:
                    if (t < 1f / 2.75f) return 7.5625f * t * t;
                    if (t < 2f / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default: return t;
            }
        }
    }
}
