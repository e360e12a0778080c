// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Tweens on engine components; each has the component as its target.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration)
        {
            return DOTween.Float(r, () => r.color.a, a => { Color c = r.color; c.a = a; r.color = c; }, endValue, duration);
        }

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return DOTween.Float(g, () => g.color.a, a => { Color c = g.color; c.a = a; g.color = c; }, endValue, duration);
        }

        public static Tweener DOOrthoSize(this Camera c, float endValue, float duration)
        {
            return DOTween.Float(c, () => c.orthographicSize, s => c.orthographicSize = s, endValue, duration);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Vector(t, () => t.position, p => t.position = p, endValue, duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Vector(t, () => t.localScale, s => t.localScale = s, endValue, duration);
        }

        /// <summary>Moves only the local x; the other axes stay free for other tweens.</summary>
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return DOTween.Float(t, () => t.localPosition.x, x => { Vector3 p = t.localPosition; p.x = x; t.localPosition = p; }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return DOTween.Float(t, () => t.localPosition.y, y => { Vector3 p = t.localPosition; p.y = y; t.localPosition = p; }, endValue, duration);
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            return DOTween.Float(t, () => t.localScale.x, x => { Vector3 s = t.localScale; s.x = x; t.localScale = s; }, endValue, duration);
        }

        /// <summary>
        /// Shakes the scale about its start: out by punch, back past the start by elasticity (0..1),
        /// vibrato times, fading out, and ends exactly at the start.
        /// </summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(new Tweener(t, duration, () => from = t.localScale, e =>
            {
                float s = MathF.Sin(e * 2f * MathF.PI * Math.Max(vibrato, 1)) * (1f - e);
                t.localScale = e >= 1f ? from : from + punch * (s < 0f ? s * elasticity : s);
            }));
        }

        /// <summary>Adds its offset to the position bit by bit, so it blends with other moves.</summary>
        public static Tweener DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration)
        {
            Vector3 done = Vector3.zero;
            return DOTween.Add(new Tweener(t, duration, () => done = Vector3.zero, e =>
            {
                Vector3 now = byValue * e;
                t.position = t.position + (now - done);
                done = now;
            }));
        }

        /// <summary>Kills the tweens that target this component.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
