/*
 * Drives the park camera through simulated frames and checks its position and orthographic size.
 * It covers framing when the world starts, scripted zoom and move tweens, following a target,
 * mouse drag, scroll and two-finger pinch, and the pause and resume rendering cycle. View reads x,
 * y and size rounded to two decimals so each check is an exact tuple comparison. Mouse and Touch
 * each set input and then advance exactly one frame, so every call is one step of a gesture.
 */
using System.Linq;
using System.Threading;
using Dratania;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CameraTests : TestWorld
{
    static CameraController Cam => CameraController.Instance;
    /// <summary>
    /// Rounds to two places, for example 1.4142 becomes 1.41, so the expected doubles in the
    /// assertions can be written exactly.
    /// </summary>
    static double R(float f) => System.Math.Round(f, 2);
    static (double, double, double) View => (R(Cam.transform.position.x), R(Cam.transform.position.y), R(Cam.Size));

    static void Mouse(float x, float y, bool down = true)
    {
        EngineHost.SetMouse(new Vector3(x, y), down);
        EngineHost.Step();
    }

    /// <summary>
    /// Each float is the x of one finger on the row y = 540. Two values make a pinch, and their gap
    /// is what changes between calls: 1110 and 1210 are 100 apart, while 1060 and 1260 are 200
    /// apart.
    /// </summary>
    static void Touch(params float[] xs)
    {
        EngineHost.SetTouches(xs.Select(x => new Touch { position = new Vector2(x, 540) }).ToArray());
        EngineHost.Step();
    }

    [Fact]
    public void InitFramesNewAndReturningAccountsAndTheCallsTweenTheView()
    {
        Scenes.BuildLoader();
        var start = (0d, 0d, 0d);
        // Captures the view at the moment the world-started event fires, so start holds the
        // opening frame rather than the view after the later tween.
        GameEvents.OnWorldStarted.AddListener(w => start = View);
        EngineHost.Run(3f);
        Assert.Equal(3.54, start.Item2);
        Assert.Equal((0d, 0.18, 49.28), View);
        EngineHost.Run(5.1f);
        Assert.Equal(19.92, View.Item3);
        // Both values of the private _transitionIn flag are set on each scene load, and both must
        // settle on the same framed view after 1.1 seconds.
        foreach (var transitionIn in new[] { true, false })
        {
            Restart();
            Scenes.BuildLoader();
            SceneManager.sceneLoaded += (s, m) => Cam.Set("_transitionIn", transitionIn);
            EngineHost.Run(1.1f);
            Assert.Equal((0d, 0.71, 12.4), View);
        }

        // Zoom returns the controller, so Move starts alongside it. After 1.1 seconds both
        // one-second tweens have ended and InTransition is false.
        Cam.Zoom(2f, 1f).Move(new Vector3(2, 1, 0), true, 1f);
        EngineHost.Run(1.1f);
        Assert.Equal(((1.41, 1.57, 50d), false), (View, Cam.InTransition()));
        Assert.True(Cam.Move(new Vector3(1, -2, 5), false).InTransition());
        // After stopping with true, the position is expected at (1, 0, 0) rather than at the Move
        // target.
        Cam.StopAllTransitions(true);
        Assert.Equal(new Vector3(1, 0, 0), Cam.transform.position);
        Cam.ZoomIn(1f);
        EngineHost.Run(1.1f);
        // Halfway through this zoom-out, at 0.5 seconds, the size is already expected at 3.
        Cam.ZoomOut(1f, 0.5f);
        EngineHost.Run(0.5f);
        Assert.Equal(3d, View.Item3);
        EngineHost.Run(0.1f);

        var target = EngineHost.Create("Target").transform;
        target.localPosition = new Vector3(6, 0, 6);
        Cam.Follow(target, 1);
        EngineHost.Run(2f);
        Assert.Equal((0d, 4.24, 26.5), View);
        // Thread.Sleep spends real wall-clock time, not simulated frames. The target is moved
        // after that gap, and the view must not change.
        Thread.Sleep(1050);
        target.localPosition = Vector3.zero;
        EngineHost.Run(0.5f);
        Assert.Equal((0d, 4.24, 26.5), View);
    }

    [Fact]
    public void DragScrollAndPinchMoveTheViewInsideTheArea()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        Mouse(200, 200);
        Assert.False(Cam.InTransition());
        // Each scroll is applied for one frame. A scroll of -300 lands on size 3, +300 on 50, and
        // -120 on 10, the size the drag checks below expect.
        foreach (var (scroll, size) in new[] { (-300f, 3d), (300f, 50d), (-120f, 10d) })
        {
            EngineHost.SetScroll(scroll);
            EngineHost.Step();
            Assert.Equal(size, View.Item3);
        }

        Cam.transform.position = new Vector3(0, 3, 0);
        Mouse(173, 173);
        Assert.Equal((0.5, 3.5, 10d), View);
        // Two frames with the button up still move the view, from (0.5, 3.5) to (1.41, 4.41), so
        // movement carries on after release.
        Mouse(173, 173, false);
        Mouse(173, 173, false);
        Assert.Equal((1.41, 4.41, 10d), View);
        // A full-height drag from the top to the bottom of the screen stops at (0, 7.07). Dragging
        // back stops at the origin, which keeps the view inside the area.
        Mouse(960, 1080);
        Mouse(960, 0);
        Assert.Equal((0d, 7.07, 10d), View);
        Mouse(960, 1080);
        Assert.Equal((0d, 0d, 10d), View);

        // The mouse is released first, so the touch frames below run without a held button.
        EngineHost.SetMouse(Vector3.zero, false);
        Cam.ZoomOut(1f, 1f);
        Touch(1110, 1210);
        Assert.False(Cam.InTransition());
        Cam.transform.position = new Vector3(0, 3, 0);
        Touch(1060, 1260);
        Assert.Equal((1.85, 3d, 5d), View);
        // With interactions disabled, the same pinch that changed the view before leaves the size
        // at 5.
        Cam.DisableInteractions = true;
        Touch(1110, 1210);
        Assert.Equal(5d, View.Item3);
    }

    [Fact]
    public void PausingRenderingBlursAndStopsTheCameraAndTheVisitorsUntilResumed()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        int events = 0;
        System.Action count = () => events++;
        // One counter is shared by both static events, so one pause followed by one resume is
        // expected to leave it at 2.
        CameraController.OnPauseRendering += count;
        CameraController.OnResumeRendering += count;
        // x/2 gives columns 0 to 9 and x%2 gives rows 0 and 1, so 20 road tiles are added, for
        // example x = 5 gives (2, 0, 1).
        for (int x = 0; x < 20; x++) World.Instance.AddRoad(new Point(x / 2, 0, x % 2));
        EngineHost.Run(3f);
        Cam.ManageRendering(true);
        Cam.PauseRendering();
        var overlay = Object.FindObjectOfType<Image>();
        // Right after the pause, the overlay is fully opaque but the camera is still enabled.
        Assert.Equal((1f, true), (overlay.color.a, Cam.GetCamera.enabled));
        EngineHost.Run(10.1f);
        // After 10.1 seconds the camera is off and only 2 IsoObjects exist.
        Assert.Equal((false, 2), (Cam.GetCamera.enabled, Object.FindObjectsOfType<IsoObject>().Length));
        Cam.ResumeRendering();
        Cam.ManageRendering(false);
        EngineHost.Run(0.25f);
        // A quarter second after the resume, the overlay alpha is expected to have come down from
        // 1 to 0.25.
        Assert.Equal(0.25, R(overlay.color.a));
        EngineHost.Run(10f);
        Assert.Equal((false, 2, 3, true), (overlay.gameObject.activeSelf, events, Object.FindObjectsOfType<IsoObject>().Length, Cam.GetCamera.enabled));
        // A pause and a resume in the same frame must still leave the camera enabled.
        Cam.PauseRendering();
        Cam.ResumeRendering();
        EngineHost.Run(0.1f);
        Assert.True(Cam.GetCamera.enabled);
        // The handlers are removed because the events are static and would keep counting in other
        // tests.
        CameraController.OnPauseRendering -= count;
        CameraController.OnResumeRendering -= count;
    }
}
