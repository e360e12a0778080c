/*
 * Checks visitor spawning on roads. A first visitor appears ten seconds after the tenth road, with
 * at most one visitor per ten roads, none while visitors are disabled, and none past MaxVisitors.
 */
using System.Linq;
using Dratania;
using UnityEngine;
using Xunit;

public class VisitorTests : TestWorld
{
    [Fact]
    public void VisitorsComeEveryTenSecondsOnePerTenRoadsWhileEnabled()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        var world = World.Instance;
        // Visitors are counted as the 3D iso objects.
        int Count() => Object.FindObjectsOfType<IsoObject>().Count(o => o.Is3D);
        void Roads(int row, int n) { for (int x = 0; x < n; x++) world.AddRoad(new Point(x, 0, row)); }
        Roads(0, 9);
        EngineHost.Run(3f);
        Assert.Equal(0, Count());
        Roads(9, 1);
        // Nine roads bring nobody, and the visitor appears between 9.8 and 10 seconds after the
        // tenth road.
        EngineHost.Run(9.8f);
        Assert.Equal(0, Count());
        EngineHost.Run(0.2f);
        Assert.Equal(new Vector3(0.5f, 0, 0.5f), Object.FindObjectsOfType<IsoObject>().Single(o => o.Is3D).transform.position);
        EngineHost.Run(10f);
        // Ten roads allow just one visitor, so another ten seconds add none.
        Assert.Equal(1, Count());

        var progression = GameSystem.ProgressionController.GetModel();
        progression.VisitorsEnabled = false;
        Roads(1, 10);
        EngineHost.Run(10f);
        Assert.Equal(1, Count());
        progression.VisitorsEnabled = true;
        Object.FindObjectOfType<Visitors>().MaxVisitors = 1;
        EngineHost.Run(10f);
        Assert.Equal(1, Count());
    }
}
