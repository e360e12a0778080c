// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        /// <summary>Calls the callback once the delay has passed (an empty sequence with that delay).</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            return DOTween.Sequence().SetDelay(delay).OnComplete(callback);
        }
    }
}
