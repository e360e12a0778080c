/*
 * Runs an intro sequence with DOTween. The airplane bobs on y without end, slides along local x to
 * 0, waits idleDuration, then slides out to the mirror of its starting x, and only then calls
 * onComplete. The text tweens run on their own timers alongside this. OnDestroy kills the tweens
 * on both transforms so that the endless bob does not outlive the object.
 */
using DG.Tweening;
using UnityEngine;

public class FirstIntroAnimation : MonoBehaviour
{
    [SerializeField]
    private Transform airplane;
    [SerializeField]
    private float delay;
    [SerializeField]
    private float idleDuration;
    [SerializeField]
    private float wobbleY;
    [SerializeField]
    private float wobblePeriod;
    [SerializeField]
    private Transform text;
    [SerializeField]
    private float textPosShow;
    [SerializeField]
    private float textPosHide;
    [SerializeField]
    private float textShowDelay;
    [SerializeField]
    private float textHideDelay;

    public void StartAnimation(TweenCallback onComplete = null)
    {
        float duration = 4;

        float startPos = airplane.localPosition.x;

        // DOBlendableMoveBy adds this relative offset on top of the x moves on the same transform,
        // and SetLoops(-1) means it only stops when the tween is killed.
        airplane.DOBlendableMoveBy(new Vector3(0, wobbleY, 0), wobblePeriod).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
        airplane.DOLocalMoveX(0, duration).SetDelay(delay).SetEase(Ease.OutExpo).OnComplete(
            () =>
            {
                // Leaves to -startPos; for example, a start at x = 10 ends at x = -10, on the
                // opposite side of centre.
                airplane.DOLocalMoveX(-startPos, duration).SetDelay(idleDuration).SetEase(Ease.InExpo).OnComplete(
                    () =>
                    {
                        if (onComplete != null)
                        {
                            onComplete();
                        }
                    }
                );
            }
        );

        // Both text tweens are created at the same moment, so textHideDelay counts from this call.
        // It must be at least textShowDelay + 0.6 for the show to finish before the hide starts.
        // An overshoot of 0.6 softens the back ease.
        text.DOLocalMoveY(textPosShow, 0.6f).SetDelay(textShowDelay).SetEase(Ease.OutBack).easeOvershootOrAmplitude = 0.6f;
        text.DOLocalMoveY(textPosHide, 0.6f).SetDelay(textHideDelay).SetEase(Ease.InBack).easeOvershootOrAmplitude = 0.6f;
    }

    private void OnDestroy()
    {
        // Passing false kills the tweens without jumping them to their end values or firing
        // OnComplete.
        airplane.DOKill(false);
        text.DOKill(false);
        this.DOKill(false);
    }
}
