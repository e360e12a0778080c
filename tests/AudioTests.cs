/*
 * Exercises the audio controller once the loader scene is built. Clips play by name on channels
 * reused for each clip, and volume and mute are kept in the settings model. The park theme ducks
 * under the match-3 theme, and the match-3 theme fades out on a scene change. A background source
 * plays on its own, and a fancy event's sound comes ahead of its particles.
 */
using System.Linq;
using Dratania;
using UnityEngine;
using Xunit;

public class AudioTests : TestWorld
{
    [Fact]
    public void ClipsPlayByNameOnAChannelOfTheirType()
    {
        var system = Scenes.BuildLoader();
        EngineHost.Step();
        var audio = GameSystem.AudioController;
        Assert.Null(audio.Stop("Match3Theme"));
        var music = audio.Play("DrataniaTheme");
        Assert.True(music.Source.loop);

        var effect = audio.Play("FixObject", 1.5f);
        // A sound effect does not loop and gets a second AudioSource on the system object, beside
        // the music's.
        Assert.Equal((AudioChannelType.SoundEffect, false, 2), (effect.ChannelType, effect.Source.loop, system.GetComponents<AudioSource>().Length));
        EngineHost.Run(0.6f);
        // Playing the same clip again returns the same channel and applies the new pitch and
        // stereo pan.
        Assert.Same(effect, audio.Play("FixObject", 0.5f, -1f));
        Assert.Equal((0.5f, -1f), (effect.Source.pitch, effect.Source.panStereo));
        EngineHost.Run(0.5f);
        Assert.False(effect.Source.isPlaying);

        Assert.Same(effect, audio.PlayWithDelay("FixObject", 44100));
        // A delayed play resets pitch to 1 and pan to 0, and the sound is playing 1.5 seconds
        // later.
        Assert.Equal((1f, 0f), (effect.Source.pitch, effect.Source.panStereo));
        EngineHost.Run(1.5f);
        Assert.True(effect.Source.isPlaying);

        var match3 = audio.Play("Match3Theme");
        Assert.NotSame(music, match3);
        Assert.True(match3.Source.loop);
        Assert.Same(match3, audio.Stop("Match3Theme"));
        Assert.Same(music, audio.Pause("DrataniaTheme"));
        Assert.False(music.Source.isPlaying || match3.Source.isPlaying);
        Assert.Same(music, audio.Play("DrataniaTheme"));
        // The match-3 theme added a third source, and pausing then replaying the park theme reuses
        // its channel.
        Assert.Equal(3, system.GetComponents<AudioSource>().Length);

        audio.Play("NoSuchClip");
        // An unknown clip name starts nothing new, so only the park theme and the effect are
        // playing.
        Assert.Equal(new[] { "DrataniaTheme", "FixObject" }, system.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name));
    }

    [Fact]
    public void VolumesAndMuteLiveInTheSettingsAndMuteReachesEveryChannel()
    {
        var system = Scenes.BuildLoader();
        EngineHost.Step();
        var audio = GameSystem.AudioController;
        audio.Play("FixObject");
        audio.MusicVolume = 0.2f;
        audio.SfxVolume = 0.3f;
        audio.Mute = true;
        var settings = GameSystem.SettingsController.GetModel();
        Assert.Equal((0.2f, 0.3f, true), (settings.MusicVolume, settings.SfxVolume, settings.Mute));
        Assert.All(system.GetComponents<AudioSource>(), source => Assert.True(source.mute));
        // A change made on the model is seen by the controller, so the mute flag is held in the
        // settings.
        settings.Mute = false;
        Assert.False(audio.Mute);
    }

    [Fact]
    public void TheParkThemePlaysQuietlyUnderTheMatch3ThemeWhichFadesOutBackInThePark()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        var audio = GameSystem.AudioController;
        var park = audio.Play("DrataniaTheme");
        Assert.Equal(0.1f, park.Source.volume);

        GameSystem.ScenesController.PlayLevel();
        var match3 = audio.Play("Match3Theme");
        // During a level the park theme drops from 0.1 to 0.03 under the match-3 theme at 0.1.
        Assert.Equal((0.03f, 0.1f), (park.Source.volume, match3.Source.volume));

        GameEvents.OnWillLoadSceneAfterDelayEvent.Invoke(SceneNames.Park, 1f);
        EngineHost.Run(0.5f);
        Assert.True(match3.Source.isPlaying);
        // Halfway through the 1-second delay the match-3 theme still plays while fading, and the
        // park theme is back at 0.1; after 1.05 s the match-3 theme has stopped.
        Assert.InRange(match3.Source.volume, 0.01f, 0.09f);
        Assert.Equal(0.1f, park.Source.volume);
        EngineHost.Run(0.55f);
        Assert.False(match3.Source.isPlaying);
        Assert.True(park.Source.isPlaying);
    }

    [Fact]
    public void BackgroundMusicLoopsFromStartAndAFancyEventSoundsBeforeItsParticles()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        var background = EngineHost.Create("Background");
        var source = background.AddComponent<AudioSource>();
        source.clip = AudioClip.Create("Birds", 44100, 1, 44100, false);
        var gone = EngineHost.Create("Gone").AddComponent<AudioSource>();
        Object.Destroy(gone);
        // The field points at a destroyed source, and the object's own source is the one that
        // plays and loops.
        background.AddComponent<BackgroundMusic>().Set("_backgroundMusic", gone);
        background.SetActive(true);
        EngineHost.Run(2f);
        Assert.True(source.isPlaying && source.loop);

        var fancy = GameSystem.TaskEventObjectController.CreateTaskEventObjectOnType(TaskEventObject.FancyAutoDestroyed, Object.FindObjectOfType<IsoObject>());
        var particles = fancy.GetComponent<ParticleSystem>();
        Assert.True(GameSystem.AudioController.GetComponents<AudioSource>().Single(s => s.clip != null && s.clip.name == "FixObject").isPlaying);
        Assert.False(particles.isPlaying);
        // The FixObject sound starts at once, while the particles start between 0.35 and 0.45
        // seconds later.
        EngineHost.Run(0.35f);
        Assert.False(particles.isPlaying);
        EngineHost.Run(0.1f);
        Assert.True(particles.isPlaying);
    }
}
