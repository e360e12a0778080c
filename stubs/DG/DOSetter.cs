// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
namespace DG.Tweening
{
    public delegate void DOSetter<in T>(T value);
}
