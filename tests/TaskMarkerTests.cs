/*
 * Checks the task marker shown over a world object: its setup, colour, grow-in and pulse
 * animations, pausing while inactive, the tap callback and removal. The same steps run once for a
 * normal task and once for an expedition task.
 */
using Dratania;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TaskPark;
using static UnityEngine.EngineHost;

public class TaskMarkerTests : TestWorld
{
    [Fact]
    public void TheMarkerShowsItsTaskOverItsObject()
    {
        Scenes.BuildLoader();
        Run(1.1f);
        var iso = Object.FindObjectOfType<IsoObject>();
        iso.PinOffset = Vector3.up;
        var errors = 0;
        Application.LogCallback listen = (m, s, type) => errors += type == LogType.Error ? 1 : 0;
        Application.logMessageReceived += listen;
        foreach (var expedition in new[] { false, true })
        {
            var go = Create("Marker", iso.transform);
            Image indicator = Part<Image>(go), pulse = Part<Image>(go);
            var marker = go.AddComponent<WorldTaskCanvasController>().Set("taskStatusIndicator", indicator).Set("pulseImage", pulse);
            go.SetActive(true);
            var task = new Task { IsExpeditionTask = expedition, State = TaskState.Available };
            Task tapped = null;
            // Init refuses a null task and a null tap callback. Both calls run because the first
            // returns false, so the two loops give the four errors counted at the end.
            Assert.False(marker.Init(null, iso, t => { }) || marker.Init(task, iso, null));
            Assert.True(marker.Init(task, iso, t => tapped = t));
            // Expedition tasks are yellow and others white, and the marker starts at zero scale.
            Assert.Equal((new Vector3(0, 1.6f, 0), expedition ? Color.yellow : Color.white, Vector3.zero), (go.transform.localPosition, indicator.color, go.transform.localScale));
            Run(2.3f);
            Assert.True(go.transform.localScale == Vector3.one && pulse.transform.localScale.x > 1.2f);
            var held = pulse.transform.localScale;
            go.SetActive(false);
            Run(1f);
            // The pulse holds its scale while the marker is inactive.
            Assert.Equal(held, pulse.transform.localScale);
            go.SetActive(true);
            Run(2.3f);
            task.State = TaskState.CompleteTask;
            Run(1.6f);
            // Once the task is complete, only the expedition marker keeps pulsing.
            Assert.Equal(expedition, pulse.transform.localScale.x > 1.2f);
            marker.OnTap();
            Assert.Same(task, tapped);
            marker.AnimateDown(true);
            Run(0.4f);
            Assert.True(go.transform.localScale.x < 0.8f);
            Run(0.2f);
            // AnimateDown shrinks the marker within 0.4 s and destroys it by 0.6 s. The == null
            // check catches Unity's destroyed object.
            Assert.True(go == null);
        }
        Assert.Equal(4, errors);
        Application.logMessageReceived -= listen;
    }
}
