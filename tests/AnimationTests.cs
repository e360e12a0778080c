/*
 * Drives two intro animations and a tutorial hand through simulated time. One of two running
 * intros is destroyed midway: the survivor still flies its plane out and calls only its own
 * callback, and the destroyed one's plane stays where it stopped. The hand test follows a looping
 * move, a repeating tap pulse and a move that replaces the tap. Last, a tutorial box writes its
 * text into a UI Text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AnimationTests : TestWorld
{
    static (FirstIntroAnimation, Transform, Transform) Intro()
    {
        var plane = EngineHost.Create("Airplane");
        plane.transform.localPosition = new Vector3(500, 50, 0);
        var text = EngineHost.Create("Text");
        text.transform.localPosition = new Vector3(0, -300, 0);
        var go = EngineHost.Create("Intro");
        // The plane starts at x 500 and the text at y -300. By 4.7 s the plane is at x 0 and the
        // text at textPosShow 100, and by 10.4 s they end at -500 and textPosHide -300.
        var intro = go.AddComponent<FirstIntroAnimation>().Set("airplane", plane.transform).Set("delay", 0.5f)
            .Set("idleDuration", 1f).Set("wobbleY", 10f).Set("wobblePeriod", 1f).Set("text", text.transform)
            .Set("textPosShow", 100f).Set("textPosHide", -300f).Set("textShowDelay", 0.5f).Set("textHideDelay", 8f);
        go.SetActive(true);
        return (intro, plane.transform, text.transform);
    }

    [Fact]
    public void TheIntroFliesThroughAndTheTutorialHandLoops()
    {
        var called = new List<string>();
        var (intro, plane, text) = Intro();
        var (dropped, droppedPlane, _) = Intro();
        intro.StartAnimation(() => called.Add("kept"));
        dropped.StartAnimation(() => called.Add("dropped"));
        EngineHost.Run(4.7f);
        Assert.Equal(new[] { 0f, 100f }, new[] { plane.localPosition.x, text.localPosition.y });
        Object.Destroy(dropped.gameObject);
        EngineHost.Run(0.7f);
        Assert.Equal(0f, plane.localPosition.x);
        Assert.Empty(called);
        EngineHost.Run(5f);
        Assert.Equal(new[] { -500f, -300f }, new[] { plane.localPosition.x, text.localPosition.y });
        Assert.InRange(plane.localPosition.y, 50f, 60f);
        Assert.Equal(new[] { "kept" }, called);
        Assert.Equal(0f, droppedPlane.localPosition.x);

        var hand = EngineHost.Create("Hand").AddComponent<WorldTutorialHandController>();
        hand.gameObject.SetActive(true);
        Vector3 start = Vector3.zero, end = new Vector3(4, 2, 0), tap = new Vector3(9, 9, 0);
        // At 0.25 s the hand still waits at start, at 1.75 s it is at end, at 2.25 s back at start
        // and at 3.75 s at end again, so the move repeats.
        hand.SetStartPositionAndMoveTo(start, end, 1f, 0.5f, 0.5f);
        EngineHost.Run(0.25f);
        Assert.Equal(start, hand.transform.position);
        EngineHost.Run(1.5f);
        Assert.Equal(end, hand.transform.position);
        EngineHost.Run(0.5f);
        Assert.Equal(start, hand.transform.position);
        EngineHost.Run(1.5f);
        Assert.Equal(end, hand.transform.position);
        // A new call restarts from its own start point rather than finishing the running loop.
        hand.SetStartPositionAndMoveTo(tap, start, 1f, 0.5f, 0.5f);
        EngineHost.Run(0.4f);
        Assert.Equal(tap, hand.transform.position);

        hand.SetPositionAndTap(tap);
        EngineHost.Run(1f / 30);
        Assert.True(hand.transform.localScale.x > 1.1f);
        EngineHost.Run(0.9f);
        Assert.Equal(Vector3.one, hand.transform.localScale);
        EngineHost.Run(0.6f);
        Assert.True(hand.transform.localScale.x > 1.1f);
        Assert.Equal(tap, hand.transform.position);

        EngineHost.Run(0.9f);
        // 2.25 s into this new loop the hand is back at start and the tap's scale pulse is gone.
        hand.SetStartPositionAndMoveTo(start, end, 1f, 0.5f, 0.5f);
        EngineHost.Run(2.25f);
        Assert.Equal(start, hand.transform.position);
        Assert.Equal(Vector3.one, hand.transform.localScale);

        var label = EngineHost.Create("Box").AddComponent<Text>();
        label.gameObject.AddComponent<TutorialBoxController>().Set("text", label).SetText("Tap the fountain");
        Assert.Equal("Tap the fountain", label.text);
    }
}
