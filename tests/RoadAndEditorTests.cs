/*
 * Tests pointer input in the park. Road mode turns presses on tiles into road tiles. Edit mode
 * selects the editable building on a tap and then drags it while a later press is held. Both go
 * through TaskPark.Pointer, which converts tile coordinates to screen pixels.
 */
using Dratania;
using UnityEngine;
using Xunit;
using static TaskPark;

public class RoadAndEditorTests : TestWorld
{
    /// <summary>
    /// Waits for the park to load and stops camera transitions so Pointer's screen mapping uses a
    /// camera that holds still. Then it adds T on a new active object.
    /// </summary>
    static T InPark<T>() where T : Component
    {
        EngineHost.Run(1.1f);
        CameraController.Instance.StopAllTransitions();
        var go = EngineHost.Create(typeof(T).Name);
        var added = go.AddComponent<T>();
        go.SetActive(true);
        return added;
    }

    [Fact]
    public void InRoadModeAPressOnAWalkableTileMakesARoad()
    {
        Scenes.BuildLoader();
        var roads = InPark<RoadInput>();
        // Any error logged during the test fails it.
        Application.logMessageReceived += (text, trace, type) => Assert.NotEqual(LogType.Error, type);
        int ended = 0;
        roads.EnableRoadMode(() => ended++);
        // Of these five presses, only the first (2, 3) and (9, 0) add tiles. The repeated (2, 3)
        // and the last two add nothing, for a total of 2.
        foreach (var (x, z) in new[] { (2, 3), (2, 3), (9, 0), (10, 3), (-1, 0) })
        {
            Pointer(x, z, true);
            Pointer(x, z, false);
        }
        Assert.Equal(2, World.Instance.RoadTilesAmount);
        Assert.Equal(GroundType.VisitorWalkable, World.Instance.GetTileAt(new Point(2, 0, 3)).groundType);
        roads.DisableRoadMode();
        Pointer(5, 5, true);
        // After road mode is disabled a press adds nothing, and the end callback has run exactly
        // once.
        Assert.Equal((2, 1), (World.Instance.RoadTilesAmount, ended));
    }

    [Fact]
    public void ATapSelectsAnEditableBuildingAndALaterPressDragsIt()
    {
        Scenes.BuildLoader();
        Scenes.Building.AddComponent<EditableIsoObject>();
        var editor = InPark<HabitatEditorController>();
        var building = World.Instance.GetFirstIsoObjectWithName("Fountain");
        var editable = building.GetComponent<EditableIsoObject>();
        var events = "";
        editor.OnEditModeEnabled += e => events += e == editable ? "E" : "?";
        editor.OnEditModeInputUp += () => events += "U";
        editor.OnEditModeDisabled += () => events += "D";
        Pointer(1, 1, true);
        Pointer(1, 1, false);
        // A tap on an empty tile at (1, 1) selects nothing, so no event is recorded.
        Assert.Equal("", events);

        Pointer(4, 4, true);
        Pointer(4, 4, false);
        Assert.Equal(("E", EditableObjectState.EditModeIddle, new Point(4, 0, 4)), (events, editable.State, building.GridCoordinate));
        // A new press on the selected building, held while moving to (5, 4), drags it there.
        // Releasing at (6, 2) places it and records U.
        Pointer(4, 4, true);
        Pointer(5, 4, true);
        Assert.Equal(new Point(5, 0, 4), building.GridCoordinate);
        Pointer(6, 2, true);
        Pointer(6, 2, false);
        Assert.Equal((new Point(6, 0, 2), "EU"), (building.GridCoordinate, events));
        editor.DisableEditMode();
        Assert.Equal(("EUD", EditableObjectState.Default), (events, editable.State));
    }
}
