/*
 * Checks saving of the JSON models in the test folder. XP is written to disk as soon as it is set.
 * Settings are written when the app pauses, loses focus, quits or announces a scene other than the
 * park. A second start reads back what the first saved, and a reset restores defaults. Progression
 * clamps its values and keeps the visitors flag through Reset.
 */
using System;
using System.IO;
using Dratania;
using UnityEngine;
using Xunit;

public class ModelTests : TestWorld
{
    [Fact]
    public void ASecondStartReadsWhatTheFirstSavedAndResetAllRestoresTheDefaults()
    {
        Scenes.BuildLoader();
        EngineHost.Step();
        GameSystem.ProgressionController.GetModel().CurrentXp = 40;
        // Setting XP writes progression.json at once, while muting alone leaves settings.json
        // unwritten until the quit below.
        Assert.Contains("\"_currentXp\":40", File.ReadAllText(Path.Combine(Folder, "progression.json")));
        GameSystem.AudioController.Mute = true;
        Assert.False(File.Exists(Path.Combine(Folder, "settings.json")));
        EngineHost.Quit();

        Restart();
        var system = Scenes.BuildLoader();
        EngineHost.Step();
        Assert.Equal(40, GameSystem.ProgressionController.GetModel().CurrentXp);
        Assert.True(GameSystem.AudioController.Mute);
        // The restored mute flag reaches every AudioSource on the system object.
        Assert.All(system.GetComponents<AudioSource>(), source => Assert.True(source.mute));

        GameSystem.ModelsController.ResetAll();
        Assert.Equal(0, GameSystem.ProgressionController.GetModel().CurrentXp);
        Assert.False(GameSystem.SettingsController.GetModel().Mute);
    }

    [Fact]
    public void EveryModelIsSavedWhenTheAppIsLeftAndWhenAnotherSceneThanTheParkIsAnnounced()
    {
        Scenes.BuildLoader();
        EngineHost.Step();
        // Each case pairs a way of leaving with whether it must save. Unpausing, gaining focus and
        // announcing the park itself must not save.
        var cases = new (Action leave, bool saves)[]
        {
            (() => EngineHost.Pause(false), false),
            (() => EngineHost.Focus(true), false),
            (() => GameEvents.OnWillLoadSceneAfterDelayEvent.Invoke(SceneNames.Park, 1f), false),
            (() => EngineHost.Pause(true), true),
            (() => EngineHost.Focus(false), true),
            (EngineHost.Quit, true),
            (() => GameEvents.OnWillLoadSceneAfterDelayEvent.Invoke(SceneNames.Match3, 1f), true)
        };
        for (var i = 0; i < cases.Length; i++)
        {
            // Each case writes a distinct volume, for example 0.15 when i = 2, so the reloaded
            // value matches only if this case saved.
            GameSystem.SettingsController.GetModel().SfxVolume = 0.05f * (i + 1);
            cases[i].leave();
            var saved = new SettingsModel();
            Disk.Load("settings", ref saved);
            Assert.Equal(cases[i].saves, saved.SfxVolume == 0.05f * (i + 1));
        }
    }

    [Fact]
    public void ProgressionKeepsItsFloorsItsLevelMaximaAndItsVisitorsThroughAReset()
    {
        Scenes.BuildLoader();
        EngineHost.Step();
        var progression = GameSystem.ProgressionController.GetModel();
        progression.VisitorsEnabled = true;
        // Each setter clamps its value: -5 XP becomes 0, XP level 0 becomes 1, and level -3
        // becomes 1. The maximum for that state is 110.
        progression.CurrentXp = -5;
        progression.CurrentXPLevel = 0;
        progression.CurrentLevel = -3;
        Assert.Equal((0, 1, 1, 110), (progression.CurrentXp, progression.CurrentXPLevel, progression.CurrentLevel, progression.GetMaxXpForCurrentLevel()));

        // Raising the XP level to 5 raises the maximum to 150.
        progression.CurrentXPLevel = 5;
        progression.CurrentXp = 30;
        Assert.Equal(150, progression.GetMaxXpForCurrentLevel());

        // Reset clears XP and the XP level, but visitors stay enabled.
        progression.Reset();
        Assert.Equal((0, 1), (progression.CurrentXp, progression.CurrentXPLevel));
        Assert.True(GameSystem.ProgressionController.GetVisitorsEnabled());
    }
}
