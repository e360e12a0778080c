// Tween replacement: a small stand-in for the DOTween library, written for this project's callers.
namespace DG.Tweening
{
    /// <summary>Restart jumps back to the start each loop; Yoyo plays every other loop backwards.</summary>
    public enum LoopType { Restart, Yoyo }
}
