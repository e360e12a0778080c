/*
 * Plays a nine-task chain through the park and checks that each action type does its work and that
 * its task completes only after that work. TaskPark builds the loader, marks the building
 * editable, gives the keeper prefab an agent, and rebuilds the views and managers on each scene
 * load. The test counts completed tasks with done and moves through them with frame runs, pops and
 * pointer presses.
 */
using System.Collections.Generic;
using System.Linq;
using Dratania;
using Gameworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TaskPark;
using static UnityEngine.EngineHost;
using A = Dratania.ActionType;
using Data = Dratania.TaskActionData;

/// <summary>The example's scenes, and the park's parts that the actions drive.</summary>
public class TaskPark
{
    /// <summary>
    /// The keeper and kiosk prefabs are created as soon as a TaskPark is constructed, before the
    /// constructor body builds the loader.
    /// </summary>
    public IsoObject Building, Keeper = Thing("Keeper"), Kiosk = Thing("Kiosk");
    public GameObject Ui, Confirm, Map = Create("Map");
    public Text Line, Name, Tip;
    public Image Face;
    public Dictionary<ViewName, GameObject> Views = new();
    public Cloud Cloud;

    public static T Part<T>(GameObject parent) where T : Component => Create(typeof(T).Name, parent.transform).AddComponent<T>();
    /// <summary>
    /// Creates a prefab with an IsoObject whose model carries the given prefab name, which is the
    /// name Objects later prints.
    /// </summary>
    public static IsoObject Thing(string name) => Prefab(name).AddComponent<IsoObject>().Set("_isoObjectModel", new IsoObjectModel { PrefabName = name });
    public static Data D(A type, IsoObject o = null, float f = 0) => new Data { ActionType = type, IsoObject = o, FloatValue = f };
    /// <summary>
    /// Builds the basic action and then lets set fill the fields that have no constructor
    /// parameter.
    /// </summary>
    public static Data D(A type, System.Action<Data> set, IsoObject o = null) { var d = D(type, o); set(d); return d; }

    /// <summary>
    /// Each inner array becomes one Task with those actions, in order.
    /// </summary>
    public static TaskChain Chain(params Data[][] tasks) => Asset<TaskChain>("Chain", c => c.Tasks = tasks.Select(t => new Task { OnAvailableTaskActionData = t.ToList() }).ToArray());

    public TaskPark()
    {
        Scenes.BuildLoader();
        Building = Scenes.Building.GetComponent<IsoObject>();
        Scenes.Building.AddComponent<EditableIsoObject>();
        Keeper.gameObject.AddComponent<NavMeshAgentControllerBase>();
        var hand = Prefab("Hand").AddComponent<WorldTutorialHandController>();
        // The managers are rebuilt on every scene load, so the park scene gets them after the
        // loader moves on.
        SceneManager.sceneLoaded += (s, m) => Build(hand);
    }

    /// <summary>
    /// Installs the chains before the park starts, waits out loading, and stops camera tweens so
    /// Pointer maps tiles against a still camera.
    /// </summary>
    public void StartWith(params TaskChain[] chains)
    {
        Object.FindObjectOfType<TasksController>().Set("_taskChains", chains);
        Run(1.1f);
        CameraController.Instance.StopAllTransitions();
    }

    void Build(WorldTutorialHandController hand)
    {
        var m = Create("Managers");
        foreach (var v in new[] { ViewName.Tasks, ViewName.AnimalFound, ViewName.Narrative }) Views[v] = Create(v + "", m.transform);
        m.AddComponent<NavigationManager>().Set("_views", Views.Values.ToList());
        m.AddComponent<NarrativeManager>().Set("_text", Line = Part<Text>(Views[ViewName.Narrative])).Set("_characterName", Name = Part<Text>(Line.gameObject))
            .Set("_portrait", Face = Part<Image>(Line.gameObject));
        Tip = Part<Text>(m);
        m.AddComponent<TutorialManager>().Set("_tutorialBox", Tip.gameObject.AddComponent<TutorialBoxController>().Set("text", Tip))
            .Set("_tutorialHandPrefab", hand).Set("_confirmPositionBox", Confirm = Create("Confirm", m.transform));
        m.AddComponent<GameUiController>().Set("_uiRoot", Ui = Create("Ui", m.transform));
        Ui.SetActive(true);
        m.AddComponent<RoadInput>();
        m.AddComponent<HabitatEditorController>();
        var holder = m.AddComponent<CustomTaskActionsHolder>();
        holder.introduceNextUiBehaviour = m.AddComponent<IntroduceNextUi>().Set("_uiObjects", new[] { Map });
        holder.waitForAnimalViewClose = m.AddComponent<WaitForAnimalViewClose>();
        var c = Create("Cloud", m.transform);
        Cloud = c.AddComponent<Cloud>().Set("bigCloud", Part<SpriteRenderer>(c)).Set("smallCloud", Part<SpriteRenderer>(c)).Set("expeditionSelect", Create("Select", c.transform));
        c.SetActive(true);
        m.AddComponent<Clouds>().Set("_clouds", new List<Cloud> { Cloud });
        m.SetActive(true);
        // Instantiating the keeper prefab puts a Keeper object into the park, which Objects lists
        // as Keeper00Default.
        Object.Instantiate(Keeper);
    }

    public static void Pointer(int x, int z, bool down)
    {
        var c = Camera.main;
        // w is the tile centre's world offset from the camera. Dividing by the orthographic size
        // and the aspect ratio maps the view edges to -1 and 1, and adding 1 then scaling by half
        // the screen gives pixels. For example, w = (0, 0) lands on the screen centre.
        var w = Iso(x + .5f, z + .5f) - c.transform.position;
        SetMouse(new Vector3((w.x / c.orthographicSize / c.aspect + 1) * Screen.width / 2, (w.y / c.orthographicSize + 1) * Screen.height / 2), down);
        Step();
    }

    public static Vector3 Iso(float x, float z) => IsoUtils.Map3DTo2D(new Vector3(x, 0, z));

    /// <summary>
    /// Lists each IsoObject as name, grid x, grid z and state, so the fountain at (4, 4) reads
    /// "Fountain44Default".
    /// </summary>
    public static string Objects() => string.Join(",", Object.FindObjectsOfType<IsoObject>().Select(o => o.IsoObjectModel.PrefabName + o.GridCoordinate.x + o.GridCoordinate.z + o.State));
}

public class TaskActionTests : TestWorld
{
    [Fact]
    public void EachActionTypeDoesItsWorkAndItsTaskWaitsForIt()
    {
        var ranger = Asset<NarrativeCharacter>("Ranger", c => c.Portraits = new[] { new Sprite { name = "happy" }, new Sprite { name = "sad" } });
        Data Say(A type, string text, NarrativeEmotionType e) => D(type, d => d.narrative = new NarrativeActionData { text = text, character = ranger, emotion = e });
        var done = 0;
        GameEvents.OnTaskCompleted.AddListener(t => done++);
        // Steps frames until n tasks have completed, with a cap of 600 frames, and runs each after
        // every frame.
        void Until(int n, System.Action each = null) { for (var i = 0; i < 600 && done < n; i++) { Step(); each?.Invoke(); } }
        void Pop() { NavigationManager.Instance.Pop(); Run(0.1f); }
        var p = new TaskPark();
        p.StartWith(Chain(
            new[] { D(A.PlaceBuilding, d => d.GameObject = Scenes.Building), D(A.ChangeState, d => d.State = WorldObjectState.Default, p.Building) },
            new[] { Say(A.StartNarrative, "Hi", NarrativeEmotionType.happy), Say(A.Narrative, "Bye", NarrativeEmotionType.sad) },
            new[] { D(A.LaunchExpedition, d => d.ExpeditionData = Asset<Expedition>("Expedition", e => e.secs = 1)) },
            new[] { D(A.MoveCamera, p.Building), D(A.ZoomCamera, null, .5f), D(A.MoveAndZoomCamera, p.Keeper, .1f) },
            new[] { D(A.PlaceRoads, d => d.NumberOfRoadPieces = 2) },
            new[] { D(A.DisableUI), D(A.OpenView, d => d.ViewName = ViewName.AnimalFound), D(A.CustomScript, d => d.scriptedBehaviour = CustomTaskActionName.WaitForAnimalViewClose),
                D(A.OpenView, d => d.ViewName = ViewName.Tasks), D(A.PopViewToRoot), D(A.EnableUI) },
            new[] { D(A.WaitForBuilding, p.Kiosk), D(A.ReplaceObject, d => d.GameObject = p.Kiosk.gameObject, p.Building) },
            new[] { D(A.MoveAgentToObject, d => { d.isoObjectTarget = p.Building; d.isoObjectActor = p.Keeper; }), D(A.EnableVisitors) },
            new[] { D(A.MoveBuildingTutorial, p.Building) }));

        // Task 1 has already placed the building at (4, 4) and set it to Default.
        Assert.Equal("Fountain44Default,Keeper00Default,Fountain01Broken", Objects());
        string Said() => p.Views[ViewName.Narrative].activeSelf + p.Line.text + p.Name.text + p.Face.sprite.name + done;
        // The first narrative line shows with the happy portrait while one task is done. Each pop
        // then advances the narrative, and the second pop completes task 2.
        Assert.Equal("TrueHiRangerhappy1", Said());
        Run(1f);
        Pop();
        Assert.Equal("TrueByeRangersad1", Said());
        Pop();
        Assert.Equal(2, done);

        Assert.True(p.Cloud.IsExpeditionMode());
        Object.FindObjectOfType<Clouds>().SelectDestination(p.Cloud);
        Run(2.9f);
        // With a one-second expedition, 2.9 seconds is not enough, because the cloud fade must
        // also end before task 3 completes.
        Assert.Equal(2, done);
        Until(3);
        Assert.True(p.Cloud == null);

        var camera = CameraController.Instance;
        var sizes = new List<float>();
        // Counts the frames in which the camera sits exactly on the building, while it zooms
        // there. There are 59 to 62 such frames, and the smallest size seen is about 26.5.
        Until(4, () => { if (camera.transform.position == Iso(4, 4)) sizes.Add(camera.Size); });
        Assert.InRange(sizes.Count, 59, 62);
        Assert.InRange(sizes.Min(), 26.5f, 26.52f);
        Step();
        // One frame after task 4 completes, the camera is at the keeper's origin with size 7.7.
        Assert.True(camera.transform.position == Vector3.zero && System.Math.Abs(camera.Size - 7.7f) < 1e-4);

        foreach (var z in new[] { 1, 2, 3 })
        {
            Pointer(1, z, true);
            Pointer(1, z, false);
        }
        // Three presses on different tiles give only 2 roads, the number the action allows.
        Assert.Equal(2, World.Instance.RoadTilesAmount);

        Run(0.5f);
        // The UI is hidden and the AnimalFound view is open, and task 6 waits on the custom script
        // until the view is popped.
        Assert.True(!p.Ui.activeSelf && p.Views[ViewName.AnimalFound].activeSelf && done == 5);
        NavigationManager.Instance.Pop();
        var tasksView = false;
        Until(6, () => tasksView |= p.Views[ViewName.Tasks].activeSelf);
        // The Tasks view is seen open at some frame before the view is popped back to the root,
        // and the UI is re-enabled.
        Assert.True(tasksView && !p.Views[ViewName.Tasks].activeSelf && p.Ui.activeSelf);

        Run(0.5f);
        Assert.Equal(6, done);
        World.Instance.StartCoroutine(World.Instance.PlaceObjectFromTaskReward(p.Kiosk.gameObject));
        Step();
        // Placing the kiosk completes the wait. ReplaceObject then removes the fountain at (4, 4)
        // and leaves a kiosk there.
        Assert.Equal("Keeper00Default,Fountain01Broken,Kiosk02Default,Kiosk44Default", Objects());

        Run(0.5f);
        Assert.Equal(7, done);
        Run(0.5f);
        // Task 8 moves the keeper's agent to the building at (0, 1) and turns visitors on.
        Assert.True(done == 8 && Object.FindObjectOfType<NavMeshAgentControllerBase>().transform.position == Iso(0, 1) && GameSystem.ProgressionController.GetVisitorsEnabled());

        string Tutorial() => p.Tip.gameObject.activeSelf + p.Tip.text + p.Confirm.activeSelf + Object.FindObjectOfType<WorldTutorialHandController>()?.transform.position + done;
        // The hand is placed over the building at (0, 1) while the tip asks for a tap.
        Assert.Equal("TrueTAP THE BUILDINGFalse" + Iso(0, 1) + 8, Tutorial());
        Pointer(0, 1, true);
        Pointer(0, 1, false);
        Run(1.3f);
        Assert.Equal("TrueNOW MOVE ITFalse" + Iso(5, 5) + 8, Tutorial());
        Pointer(0, 1, true);
        Pointer(5, 5, true);
        Pointer(5, 5, false);
        // After the drag to (5, 5), the tip box hides and the confirm box shows. Disabling edit
        // mode then completes task 9 and hides the confirm box.
        Assert.Equal("FalseNOW MOVE ITTrue8", Tutorial());
        HabitatEditorController.Instance.DisableEditMode();
        Run(0.05f);
        Assert.True(done == 9 && !p.Confirm.activeSelf);
    }
}
