using System.Collections;
using Dratania;
using UnityEngine;

/// <summary>
/// Shows the next UI object at the onboarding index; the last one completes the onboarding.
/// </summary>
public class IntroduceNextUi : CustomTaskActionScript
{
    [SerializeField]
    private GameObject[] _uiObjects;

    public override IEnumerator Run()
    {
        var settings = GameSystem.SettingsController.GetModel();
        var index = settings.OnboardingIndex;

        if (index < _uiObjects.Length)
        {
            _uiObjects[index].SetActive(true);
            settings.OnboardingIndex = index + 1;

            if (index + 1 == _uiObjects.Length)
            {
                settings.OnboardingComplete = true;
            }
        }

        yield break;
    }
}
