/*
 * Checks the world start event, tile lookups, finding objects by type and name, placing task
 * rewards, replacing objects and adding 3D objects.
 */
using Dratania;
using UnityEngine;
using Xunit;
using static TaskPark;

public class WorldTests : TestWorld
{
    [Fact]
    public void TheWorldStartsAndFindsPlacesReplacesAndAddsObjects()
    {
        Scenes.BuildLoader();
        World started = null;
        GameEvents.OnWorldStarted.AddListener(w => started = w);
        EngineHost.Run(1.1f);
        var world = World.Instance;
        Assert.Same(world, started);
        Assert.False(world.GetModel().IsNew);
        Assert.True(CameraController.Instance.InTransition());
        // (9,0,1) lies inside the grid, while z = 10 is outside it and gives null.
        Assert.Equal(1, world.GetTileAt(new Point(9, 0, 1)).coordinate.z);
        Assert.Null(world.GetTileAt(new Point(0, 0, 10)));

        var fountain = world.GetFirstObjectOfType(Scenes.Building.GetComponent<IsoObject>());
        Assert.Same(fountain, world.GetFirstIsoObjectWithName("Fountain"));

        var bench = Thing("Bench").gameObject;
        world.StartCoroutine(world.PlaceObjectFromTaskReward(bench));
        world.StartCoroutine(world.PlaceObjectFromTaskReward(bench));
        // Both reward placements are started, and the test checks that a bench clone landed at
        // (0,0,1).
        Assert.Equal("Bench(Clone)", world.GetObjectAt(new Point(0, 0, 1)).name);

        world.ReplaceObject(fountain, Thing("Statue").gameObject);
        // Replacing destroys the old object, which is seen through Unity's overloaded ==.
        Assert.True(fountain == null);
        Assert.Null(world.GetFirstIsoObjectWithName("Fountain"));
        Assert.Equal(new Vector3(0, 2.828427f, 0), world.GetFirstIsoObjectWithName("Statue").transform.position);

        world.Add3D(new Vector3(1, 2, 3), Thing("Visitor").gameObject, false);
        // Added with false, the object cannot be found by name; added with true, it can, at the
        // given position.
        Assert.Null(world.GetFirstIsoObjectWithName("Visitor"));
        world.Add3D(new Vector3(5, 0, 5), Thing("Visitor").gameObject, true);
        Assert.Equal(new Vector3(5, 0, 5), world.GetFirstIsoObjectWithName("Visitor").transform.position);
    }
}
