/*
 * Shows the player's XP level number and a progress bar whose fill is the bar image's horizontal
 * scale. Values are read from the XP manager on Start and OnEnable, then kept current through the
 * level-changed and XP-changed events. A level-up runs as a chain: the bar fills to full, the
 * number pops and updates, then the bar drops to zero and animates to the new level's progress.
 * currentFillAmount holds the last settled fill so tween durations scale with the distance moved.
 */
using DG.Tweening;
using Dratania;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelDisplayController : MonoBehaviour {

    [SerializeField]
    Image levelNumberBackground;

    [SerializeField]
    Text levelNumberText;

    [SerializeField]
    Image fillImage;

    float currentFillAmount;
    int currentLevelNumber;

    XPLevelManager _xp;
    XPLevelManager GetXPManager() {
        // The manager is looked up on first use and cached, so later calls reuse the same
        // instance.
        return _xp ?? (_xp = GameSystem.ProgressionController.GetXpLevelManager());
    }

    void Start() {
        GameEvents.OnLevelChangedEvent.AddListener(OnXPLevelChanged);
        GameEvents.OnXpChangedEvent.AddListener(OnXPChanged);

        SetLevelNumber(GetXPManager().CurrentLevel);
        SetXpFill(GetXPManager().GetCurrentXPLevelCompletedPercent());
    }

    void OnEnable() {
        SetLevelNumber(GetXPManager().CurrentLevel);
        SetXpFill(GetXPManager().GetCurrentXPLevelCompletedPercent());
    }

    void OnDestroy() {
        // Tweens are killed before unsubscribing so no pending completion callback runs against
        // this destroyed component.
        fillImage.DOKill(false);
        levelNumberBackground.DOKill(false);

        GameEvents.OnLevelChangedEvent.RemoveListener(OnXPLevelChanged);
        GameEvents.OnXpChangedEvent.RemoveListener(OnXPChanged);
    }

    private void OnXPLevelChanged(int newLevel) {
        fillImage.DOKill(false);
        levelNumberBackground.DOKill(false);

        AnimateXPBar(1f, () => {
            AnimateNewLevelNumber(GetXPManager().CurrentLevel, () => {
                SetXpFill(0);
                AnimateXPBar(GetXPManager().GetCurrentXPLevelCompletedPercent());
            });
        });
    }

    private void OnXPChanged(int newXP) {
        AnimateXPBar(GetXPManager().GetCurrentXPLevelCompletedPercent());
    }

    private void AnimateXPBar(float newFillAmount, System.Action OnCompleted = null) {
        if (fillImage == null)
            return;

        fillImage.DOKill(false);
        levelNumberBackground.DOKill(false);

        // seconds needed to fill the whole bar
        float fullBarDuration = 2f;
        float fillDelta = newFillAmount - currentFillAmount;
        // Duration scales with the distance to fill: moving from 0.25 to 0.75 gives 0.5 * 2 = 1
        // second.
        float animDuration = fillDelta * fullBarDuration;

        fillImage.transform.DOScaleX(newFillAmount, animDuration)
            .SetEase(Ease.OutCubic)
            .OnComplete(() => {
                // Updated only when the tween finishes; a tween killed with DOKill(false) skips
                // this, leaving the previous value.
                currentFillAmount = newFillAmount;

                if (OnCompleted != null)
                    OnCompleted.Invoke();
            });
    }

    private void AnimateNewLevelNumber(int levelNumber, System.Action OnCompleted) {
        float animDuration = 0.4f;
        float scale = 1.3f;
        float displayNewLevelWaitDuration = 0.5f;

        // Coroutines need an active object, so an inactive one gets the number at once; otherwise
        // it changes 0.13 s (0.4 - 0.27) into the pop.
        if (gameObject.activeInHierarchy)
            StartCoroutine(AddLevelWithParticles(levelNumber, animDuration - 0.27f));
        else
            SetLevelNumber(levelNumber);

        levelNumberBackground.transform.DOScale(new Vector3(scale, scale, scale), animDuration).SetEase(Ease.OutBounce)
            .OnComplete(() => {
                // Holds the enlarged badge 0.5 s, then shrinks it over 0.4 s before calling
                // OnCompleted.
                levelNumberBackground.transform.DOScale(Vector3.one, animDuration).SetEase(Ease.InBack).SetDelay(displayNewLevelWaitDuration)
                    .OnComplete(() => {
                        if (OnCompleted != null)
                            OnCompleted.Invoke();
                    });
            });
    }

    IEnumerator AddLevelWithParticles(int levelNumber, float delay) {
        yield return new WaitForSeconds(delay);

        SetLevelNumber(levelNumber);
    }

    private void SetXpFill(float amount) {
        // An x scale of 0.5 draws half the bar.
        fillImage.transform.localScale = new Vector2(amount, 1);
        currentFillAmount = amount;
    }

    private void SetLevelNumber(int levelNumber) {
        levelNumberText.text = levelNumber.ToString();
        currentLevelNumber = levelNumber;
    }
}
