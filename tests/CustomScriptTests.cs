/*
 * Wires a CustomTaskActionsHolder to its two behaviours and a NavigationManager with one
 * AnimalFound view, then runs each script by name. IntroduceNextUi reveals the first listed UI
 * object and advances the onboarding index. WaitForAnimalViewClose finishes only after that view
 * is popped.
 */
using System.Collections;
using System.Collections.Generic;
using Dratania;
using Gameworks;
using UnityEngine;
using Xunit;

public class CustomScriptTests : TestWorld
{
    [Fact]
    public void EachNameRunsItsScript()
    {
        Scenes.BuildLoader();
        EngineHost.Step();
        var animalView = EngineHost.Create("AnimalFound");
        var navigation = EngineHost.Create("Navigation").AddComponent<NavigationManager>().Set("_views", new List<GameObject> { animalView });
        navigation.gameObject.SetActive(true);
        GameObject map = EngineHost.Create("Map"), shop = EngineHost.Create("Shop"), go = EngineHost.Create("Scripts");
        var holder = go.AddComponent<CustomTaskActionsHolder>();
        holder.introduceNextUiBehaviour = go.AddComponent<IntroduceNextUi>().Set("_uiObjects", new[] { map, shop });
        holder.waitForAnimalViewClose = go.AddComponent<WaitForAnimalViewClose>();
        go.SetActive(true);
        var done = new List<CustomTaskActionName>();
        // Wraps RunScript so that a name is added to done only after its coroutine has completed,
        // which makes the finishing order visible.
        IEnumerator Run(CustomTaskActionName name)
        {
            yield return holder.RunScript(name);
            done.Add(name);
        }

        holder.StartCoroutine(Run(CustomTaskActionName.IntroduceNextUi));
        EngineHost.Step();
        // Only the first of the two UI objects is shown, and the onboarding index moves to 1.
        Assert.Equal(new[] { true, false }, new[] { map.activeSelf, shop.activeSelf });
        Assert.Equal(1, GameSystem.SettingsController.GetModel().OnboardingIndex);

        navigation.StartCoroutine(navigation.Push(ViewName.AnimalFound));
        EngineHost.Run(0.1f);
        holder.StartCoroutine(Run(CustomTaskActionName.WaitForAnimalViewClose));
        EngineHost.Run(1f);
        // With the AnimalFound view still open, the wait script has not finished after a full
        // second. The pop below is what lets it complete.
        Assert.Equal(new[] { CustomTaskActionName.IntroduceNextUi }, done);
        navigation.Pop();
        EngineHost.Run(0.1f);
        Assert.Equal(new[] { CustomTaskActionName.IntroduceNextUi, CustomTaskActionName.WaitForAnimalViewClose }, done);
    }
}
