using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Loops a tutorial hand either along a path or as a tap in place; each call ends the loop that
/// runs before it.
/// </summary>
public class WorldTutorialHandController : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    /// <summary>
    /// Kills tweens whose target is this transform, so no OnComplete starts a coroutine after
    /// destruction.
    /// </summary>
    private void OnDestroy()
    {
        DOTween.Kill(transform);
    }

    /// <summary>
    /// One cycle jumps to start, waits, moves, then waits; for example, 0.5 s + 1 s + 0.5 s repeats
    /// every 2 s.
    /// </summary>
    public void SetStartPositionAndMoveTo(Vector3 startPosition, Vector3 endPosition, float moveDuration, float startWaitDuration, float endWaitDuration)
    {
        // The running loop ends here; a cut-short tween jumps to its end first, so a punch leaves
        // the hand at its own size.
        DOTween.Kill(transform, true);
        StopAllCoroutines();
        this.transform.position = startPosition;
        this.transform.DOMove(endPosition, moveDuration).SetDelay(startWaitDuration).OnComplete(() =>
        {
            this.StartCoroutine(this.RestartMoveAnimation(startPosition, endPosition, moveDuration, startWaitDuration, endWaitDuration));
        });
    }

    private IEnumerator RestartMoveAnimation(Vector3 startPosition, Vector3 endPosition, float moveDuration, float startWaitDuration, float endWaitDuration)
    {
        yield return new WaitForSeconds(endWaitDuration);
        this.SetStartPositionAndMoveTo(startPosition, endPosition, moveDuration, startWaitDuration, endWaitDuration);
    }

    /// <summary>
    /// The scale is reset before each punch so every tap starts from size one. One cycle is a 0.5 s
    /// punch plus a 1 s pause, 1.5 s in all.
    /// </summary>
    public void SetPositionAndTap(Vector3 position)
    {
        DOTween.Kill(transform, true);
        StopAllCoroutines();
        this.transform.position = position;
        transform.localScale = Vector3.one;
        // Punch of 0.5 per axis over 0.5 s, vibrato 2, elasticity 0.1.
        this.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.5f, 2, 0.1f).OnComplete(() =>
        {
            this.StartCoroutine(this.RestartTapAnimation(position, 1f));
        });
    }

    private IEnumerator RestartTapAnimation(Vector3 position, float delay)
    {
        yield return new WaitForSeconds(delay);
        this.SetPositionAndTap(position);
    }
}
