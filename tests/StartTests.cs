/*
 * Seeds a settings file, builds the loader scene and runs 1.5 seconds. It then checks that each
 * controller on the system object is the one GameSystem exposes and that the saved music volume
 * was read. It checks there are one looping and one non-looping audio source, that the theme clip
 * plays, and that the park scene is active with a world.
 */
using System.IO;
using System.Linq;
using Dratania;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : TestWorld
{
    [Fact]
    public void TheLoaderSceneStartsTheControllersAndLoadsThePark()
    {
        // Only the music volume is written, so the loaded 0.7 can only come from this file.
        File.WriteAllText(Path.Combine(Folder, "settings.json"), "{\"_musicVolume\":0.7}");
        var system = Scenes.BuildLoader();

        EngineHost.Run(1.5f);

        Assert.Same(system.GetComponent<AudioController>(), GameSystem.AudioController);
        Assert.Same(system.GetComponent<SettingsController>(), GameSystem.SettingsController);
        Assert.Same(system.GetComponent<ModelsController>(), GameSystem.ModelsController);
        Assert.Same(system.GetComponent<ProgressionController>(), GameSystem.ProgressionController);
        Assert.Same(system.GetComponent<CurrencyController>(), GameSystem.CurrencyController);
        Assert.Same(system.GetComponent<ScenesController>(), GameSystem.ScenesController);
        Assert.Same(system.GetComponent<TaskEventObjectController>(), GameSystem.TaskEventObjectController);
        Assert.Equal(0.7f, GameSystem.SettingsController.GetModel().MusicVolume);
        var channels = system.GetComponents<AudioSource>();
        // The loop flags, sorted with true first, must be exactly one looping source and one
        // non-looping source.
        Assert.Equal(new[] { true, false }, channels.Select(c => c.loop).OrderByDescending(l => l));
        Assert.Contains(channels, c => c.clip != null && c.clip.name == "DrataniaTheme" && c.isPlaying);
        Assert.Equal((int)SceneNames.Park, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(World.Instance);
    }
}
