/*
 * Runs two routes into the match-3 scene in a fresh world each time: calling PlayLevel and running
 * a task whose action is OpenMatch3. Each route must save the settings, announce Match3 with a
 * one-second delay, and stay in the park until that delay has passed.
 */
using System;
using System.Collections.Generic;
using Dratania;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests : TestWorld
{
    [Fact]
    public void PlayLevelAndTheOpenMatch3TaskAnnounceTheLevelSaveAndLoadItAfterTheDelay()
    {
        var openMatch3 = EngineHost.Asset<TaskChain>("Chain", c => c.Tasks = new[]
        {
            new Task { OnAvailableTaskActionData = new List<TaskActionData> { new TaskActionData { ActionType = ActionType.OpenMatch3 } } }
        });
        foreach (var play in new Action[] { () => GameSystem.ScenesController.PlayLevel(), () => GameSystem.ScenesController.StartCoroutine(openMatch3.Run()) })
        {
            Restart();
            Scenes.BuildLoader();
            EngineHost.Run(1.1f);
            var announced = new List<(SceneNames, float)>();
            GameEvents.OnWillLoadSceneAfterDelayEvent.AddListener((scene, delay) => announced.Add((scene, delay)));
            // The volume is changed just before the route runs, so reading 0.9 from disk shows
            // that the route saved the settings.
            GameSystem.SettingsController.GetModel().MusicVolume = 0.9f;

            play();
            var saved = new SettingsModel();
            Disk.Load("settings", ref saved);
            Assert.Equal(0.9f, saved.MusicVolume);
            Assert.Equal(new[] { (SceneNames.Match3, 1f) }, announced);
            // At 0.9 seconds the park is still active, and by 1.1 seconds Match3 is, which
            // brackets the announced one-second delay.
            EngineHost.Run(0.9f);
            Assert.Equal((int)SceneNames.Park, SceneManager.GetActiveScene().buildIndex);
            EngineHost.Run(0.2f);
            Assert.Equal((int)SceneNames.Match3, SceneManager.GetActiveScene().buildIndex);
        }
    }
}
