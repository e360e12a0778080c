/*
 * Builds the loader scene's objects and assets through EngineHost, standing in for the engine's
 * scene data, and hooks sceneLoaded so the park scene is built when the game loads it. BuildLoader
 * fills the static Building prefab, a task event objects asset and a two-task chain, then
 * activates the GameSystem object carrying every controller. GameSystem then initializes those
 * controllers and loads the park, whose handler calls BuildPark, and BuildPark instantiates
 * Building. BuildLoader must therefore run before BuildPark.
 */
using System.Collections.Generic;
using Dratania;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds the loader scene and, when the game loads it, the park scene, as
/// objects with their serialized fields set.
/// </summary>
public static class Scenes
{
    /// <summary>The prefab of the park's one building, which the tasks name.</summary>
    public static GameObject Building;

    /// <summary>
    /// Sets Building as a side effect and returns the activated GameSystem object.
    /// </summary>
    public static GameObject BuildLoader()
    {
        Building = EngineHost.Prefab("Fountain");
        Building.AddComponent<SpriteRenderer>();
        // The model starts Broken at (4,0,4); the chain's second task changes it to Default.
        Building.AddComponent<IsoObject>().Set("_isoObjectModel", new IsoObjectModel
        {
            PrefabName = "Fountain", State = WorldObjectState.Broken, Coord = new Point(4, 0, 4)
        });
        var data = Building.AddComponent<WorldObjectData>();
        data.DefaultSprite = new Sprite { name = "fountain" };
        data.BrokenSprite = new Sprite { name = "fountain_broken" };
        data.UnderConstructionSprite = new Sprite { name = "fountain_building" };
        Building.AddComponent<WorldObjectStateController>();

        var smoke = EngineHost.Prefab("Smoke");
        smoke.AddComponent<ParticleSystem>();
        var fancy = EngineHost.Prefab("Fancy");
        fancy.AddComponent<ParticleSystem>();
        fancy.AddComponent<FancyEvent>();
        // The delegate fills the new asset's fields before the asset is returned.
        var eventObjects = EngineHost.Asset<TaskEventObjects>("TaskEventObjects", a =>
        {
            a.smoke = smoke;
            a.fancy = fancy;
        });

        var building = Building.GetComponent<IsoObject>();
        // Task one waits 2 seconds, then enables visitors; task two sets the building to Default,
        // then moves the camera to it.
        var chain = EngineHost.Asset<TaskChain>("Chain", c => c.Tasks = new[]
        {
            new Task
            {
                OnAvailableTaskActionData = new List<TaskActionData>
                {
                    new TaskActionData { ActionType = ActionType.WaitSeconds, FloatValue = 2f },
                    new TaskActionData { ActionType = ActionType.EnableVisitors }
                }
            },
            new Task
            {
                OnAvailableTaskActionData = new List<TaskActionData>
                {
                    new TaskActionData { ActionType = ActionType.ChangeState, IsoObject = building, State = WorldObjectState.Default },
                    new TaskActionData { ActionType = ActionType.MoveCamera, IsoObject = building }
                }
            }
        });

        // GameSystem's Awake finds the controllers with GetComponent, so they must all sit on this
        // one object.
        var system = EngineHost.Create("GameSystem");
        system.AddComponent<GameSystem>();
        system.AddComponent<ModelsController>();
        system.AddComponent<SettingsController>();
        system.AddComponent<ProgressionController>();
        system.AddComponent<CurrencyController>();
        system.AddComponent<ScenesController>();
        system.AddComponent<TaskEventObjectController>().Set("_taskEventObjects", eventObjects);
        // Music clips last 60 s and the effect lasts 1 s; every volume is 1.
        system.AddComponent<AudioController>().Set("_audioModels", new List<AudioModel>
        {
            Audio("DrataniaTheme", AudioChannelType.Music, 60f),
            Audio("Match3Theme", AudioChannelType.Music, 60f),
            Audio("FixObject", AudioChannelType.SoundEffect, 1f)
        });
        system.AddComponent<Tracker>();
        system.AddComponent<TasksController>().Set("_taskChains", new[] { chain });

        // The handler is never removed, so every later load of the Park build index builds the
        // park again.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == (int)SceneNames.Park) BuildPark();
        };
        // The object is activated only after all its components and fields are in place.
        system.SetActive(true);
        return system;
    }

    /// <summary>
    /// Builds the camera rig and its camera, the blur overlay, a world of size 10 and visitors with
    /// a 3D visitor prefab, then activates those roots.
    /// </summary>
    public static void BuildPark()
    {
        var rig = EngineHost.Create("CameraRig");
        var camera = EngineHost.Create("Camera", rig.transform).AddComponent<Camera>();
        camera.gameObject.SetActive(true);
        var blur = EngineHost.Create("Blur").AddComponent<FullScreenBlur>();
        var overlay = EngineHost.Create("Overlay", blur.transform).AddComponent<Image>();
        blur.Set("_overlay", overlay);
        rig.AddComponent<CameraController>().Set("_camera", camera).Set("_cameraRig", rig.transform).Set("fullScreenBlur", blur);

        var world = EngineHost.Create("World");
        world.AddComponent<World>().Set("_size", 10);

        var visitor = EngineHost.Prefab("Visitor");
        visitor.AddComponent<IsoObject>().Is3D = true;
        var visitors = EngineHost.Create("Visitors");
        visitors.AddComponent<Visitors>().visitorPrefab = visitor;

        foreach (var root in new[] { rig, blur.gameObject, world, visitors }) root.SetActive(true);
        // The building is created last, once the world and camera roots are active.
        Object.Instantiate(Building);
    }

    /// <summary>
    /// The clip length is in samples per channel at 44100 Hz. Example: 60 s gives 60 × 44100 =
    /// 2,646,000 samples on each of the 2 channels, not streamed.
    /// </summary>
    private static AudioModel Audio(string name, AudioChannelType type, float seconds)
    {
        return new AudioModel
        {
            Clip = AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false), ChannelType = type, Volume = 1f
        };
    }
}
