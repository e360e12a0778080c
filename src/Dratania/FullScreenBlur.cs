/*
 * Shows an opaque overlay at once; AnimateOut fades it over 0.5 s and hides it when the fade ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Dratania
{
    /// <summary>
    /// A full-screen overlay shown while the camera is paused.
    /// </summary>
    public class FullScreenBlur : MonoBehaviour
    {
        [SerializeField]
        private Image _overlay;

        public void CaptureAndBlurBackground()
        {
            // Killing without completing stops a running fade-out, so its OnComplete cannot hide
            // the overlay just shown.
            DOTween.Kill(_overlay, false);
            _overlay.SetAlpha(1f);
            _overlay.gameObject.SetActive(true);
        }

        public void AnimateOut()
        {
            _overlay.DOFade(0f, 0.5f).OnComplete(() => _overlay.gameObject.SetActive(false));
        }
    }
}
