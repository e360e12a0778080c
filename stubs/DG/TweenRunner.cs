// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>The hidden component that ticks all tweens; destroying it drops them.</summary>
    internal class TweenRunner : MonoBehaviour
    {
        void Update() => DOTween.Tick(Time.deltaTime);

        void OnDestroy() => DOTween.Clear();
    }
}
