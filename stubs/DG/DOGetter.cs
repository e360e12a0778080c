// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
}
