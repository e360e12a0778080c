// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
namespace DG.Tweening
{
    /// <summary>Tweeners default to OutQuad, sequences to Linear.</summary>
    public enum Ease { Linear, OutQuad, InOutSine, OutCubic, InExpo, OutExpo, InOutExpo, InBack, OutBack, OutElastic, OutBounce }
}
