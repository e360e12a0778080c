/*
 * Drives task chains through a world built from the loader scene. It checks the order of state
 * changes, task events and chain events, and how actions behave when restored or refused by their
 * conditions. The first test puts two chains into the tasks controller's private list and reads
 * one shared log. Per-task state callbacks and the global task events both write to that log. The
 * second test runs actions one after another inside a local coroutine and compares a string
 * snapshot of the world before and after.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dratania;
using UnityEngine;
using Xunit;
using static TaskPark;
using static UnityEngine.EngineHost;
using A = Dratania.ActionType;

public class TaskChainTests : TestWorld
{
    [Fact]
    public void ChainsRunInOrderFromTheWorldStart()
    {
        Scenes.BuildLoader();
        var building = Scenes.Building.GetComponent<IsoObject>();
        // The first chain has two tasks. One adds smoke to the building, waits a second and then
        // removes the event object at the same index 2; the other has no actions.
        var first = Chain(new[] { D(A.AddEventObjectToWorldObject, d => d.removeIndex = 2, building), D(A.WaitSeconds, null, 1), D(A.RemoveEventAction, d => d.removeIndex = 2) }, new TaskActionData[0]);
        var second = Chain(new TaskActionData[0]);
        second.Index = 1;
        var log = new List<string>();
        foreach (var task in first.Tasks.Concat(second.Tasks)) task.OnStateChanged += s => log.Add(s + "");
        GameEvents.OnTaskWillStart.AddListener(t => log.Add("start" + t.TaskChain.Index + t.Index));
        GameEvents.OnTaskCompleted.AddListener(t => log.Add("end" + t.TaskChain.Index + t.Index));
        GameEvents.OnTaskChainCompleted.AddListener(c => log.Add("chain" + c.Index));
        Object.FindObjectOfType<TasksController>().Set("_taskChains", new[] { first, second });
        // Nothing is logged during the first second, so the first task becomes available only once
        // the world has started.
        Run(1f);
        Assert.Empty(log);

        Run(0.1f);
        var smoke = Object.FindObjectOfType<ParticleSystem>();
        // The smoke is parented to the building's instance in the world, not to the scene's own
        // component.
        Assert.Same(World.Instance.GetFirstObjectOfType(building).transform, smoke.transform.parent);
        Assert.Equal(new[] { "Available", "start00" }, log);
        Run(1f);
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // see. The smoke is gone once the one-second wait and the removal at index 2 have run.
        Assert.True(smoke == null);
        // Each task goes Available, start, CompleteTask, end. A chain's completion follows its
        // last task's end, and the second chain starts only after the first completes.
        Assert.Equal("Available start00 CompleteTask end00 Available start01 CompleteTask end01 chain0 Available start10 CompleteTask end10 chain1", string.Join(" ", log));
    }

    /// <summary>
    /// A condition that is never satisfied, used below to make actions refuse to run.
    /// </summary>
    class Never : AbstractTaskActionCondition
    {
        public override bool Satisfied() => false;
    }

    [Fact]
    public void RestoreSkipsMostActionsAndRefusalsLogAndGoOn()
    {
        var p = new TaskPark();
        var logged = 0;
        // Counts errors and messages that begin with the view-opening prefix.
        Application.LogCallback listen = (m, s, type) => logged += type == LogType.Error || m.StartsWith("[OpenView") ? 1 : 0;
        Application.logMessageReceived += listen;
        var ended = 0;
        GameEvents.OnTaskChainCompleted.AddListener(c => ended++);
        p.StartWith(Chain(new[] { D(A.PlaceBuilding), D(A.LaunchExpedition), D(A.PlaceRoads), D(A.MoveCamera), D(A.MoveAndZoomCamera), D(A.ChangeState), D(A.ReplaceObject),
            D(A.WaitForBuilding), D(A.AddEventObjectToWorldObject), D(A.OpenView) }));
        // The ten actions, given default data, produce ten counted log entries between them, yet
        // the chain still completes exactly once.
        Assert.Equal(1, ended);
        Assert.Equal(10, logged);

        var done = 0;
        // Runs the actions in sequence, each as a nested coroutine, and counts a pass only after
        // every action has returned.
        IEnumerator Act(bool restore, params AbstractTaskAction[] actions)
        {
            foreach (var a in actions) yield return a.ExecuteAction(restore);
            done++;
        }
        var host = GameSystem.ScenesController;
        host.StartCoroutine(Gameworks.NavigationManager.Instance.Push(ViewName.Tasks));
        Step();
        string State() => Objects() + p.Map.activeSelf;
        var before = State();
        var kiosk = p.Kiosk.gameObject;
        var checking = new AbstractTaskAction[] { new BuildTaskAction(kiosk), new ChangeStateAction(p.Building, WorldObjectState.Default), new ReplaceObjectAction(p.Building, kiosk),
            new AddEventObjectToWorldObjectAction(TaskEventObject.Smoke, p.Building, 1), new ScriptedUITaskAction(CustomTaskActionName.IntroduceNextUi), new NarrativeTaskAction(null),
            new ExpeditionTaskAction(Asset<Expedition>("Expedition")), new RoadTaskAction(1), new MoveCameraAction(p.Building), new ZoomCameraAction(1),
            new MoveAndZoomCameraAction(p.Building, 1), new WaitForBuildingAction(p.Kiosk) };
        // In restore mode all seventeen of these actions return at once and leave the snapshot
        // unchanged, so done is already 1 without any Step.
        host.StartCoroutine(Act(true, checking.Concat(new AbstractTaskAction[] { new OpenViewAction(ViewName.AnimalFound), new PopViewToRootAction(),
            new OpenM3Action(), new RemoveEventObjectAction(1), new MoveBuildingTutorialAction(p.Building) }).ToArray()));
        Assert.Equal(1, done);
        Assert.Equal(before, State());

        // These five still act on restore. After one Step the UI is hidden and visitors are
        // enabled; after the second the UI is back, the agent has moved and the pass is counted.
        host.StartCoroutine(Act(true, new WaitTimerAction(5), new DisableUIAction(), new EnableVisitorsAction(), new EnableUIAction(), new MoveAgentToObject(p.Building, p.Keeper)));
        Assert.Equal(1, done);
        Step();
        Assert.True(!p.Ui.activeSelf && GameSystem.ProgressionController.GetVisitorsEnabled());
        Step();
        Assert.True(done == 2 && p.Ui.activeSelf);
        Assert.Equal(Iso(4, 4), Object.FindObjectOfType<NavMeshAgentControllerBase>().transform.position);

        // Each of these thirteen actions gets a never-satisfied condition. Running them without
        // restore finishes at once and changes nothing.
        var refused = checking.Append(new MoveAgentToObject(p.Building, p.Keeper)).ToArray();
        foreach (var a in refused) a.Conditions = new AbstractTaskActionCondition[] { new Never() };
        host.StartCoroutine(Act(false, refused));
        Assert.Equal(3, done);
        Assert.Equal(before, State());
        Application.logMessageReceived -= listen;
    }
}
