/*
 * Changes the state of the park's fountain and checks the effects. Each state swaps the sprite.
 * Construction adds a builder and dips the scale, and finishing fires the building-placed event.
 * The scale starts at 0.75, overshoots above 1 and settles at exactly 1. Going from Broken to
 * Default spawns a FancyEvent under the building, and the broken sprite stays until it ends.
 */
using Dratania;
using UnityEngine;
using Xunit;

public class ObjectStateTests : TestWorld
{
    [Fact]
    public void StatesSwapTheSpriteScaleTheBuildingAndMakeEventObjects()
    {
        Scenes.BuildLoader();
        WorldObjectData placed = null;
        GameEvents.OnBuildingPlacedEvent.AddListener(d => placed = d);
        EngineHost.Run(1.1f);
        var fountain = World.Instance.GetFirstIsoObjectWithName("Fountain");
        var scale = fountain.transform;
        var sprite = fountain.GetSpriteRenderer();
        var bench = EngineHost.Create("Bench", scale);
        // The bench is registered as a contained object so the test can check it is active once
        // the building is Default.
        fountain.gameObject.AddComponent<IsoObjectContainer>().Set("_objects", new[] { bench });
        Assert.Equal("fountain_broken", sprite.sprite.name);

        fountain.State = WorldObjectState.UnderContruction;
        Assert.Equal("fountain_building", sprite.sprite.name);
        Assert.NotNull(fountain.GetComponent<IsoObjectBuilder>());
        EngineHost.Run(0.1f);
        // Within 0.1 seconds of construction starting, the scale dips just below 1.
        Assert.InRange(scale.localScale.x, 0.96f, 0.99f);
        EngineHost.Run(0.4f);

        fountain.State = WorldObjectState.Default;
        // Finishing shows the plain sprite, restarts the scale at 0.75, activates the bench and
        // fires the placed event with the building's WorldObjectData.
        Assert.Equal(("fountain", 0.75f, true), (sprite.sprite.name, scale.localScale.x, bench.activeSelf));
        Assert.Same(fountain.GetComponent<WorldObjectData>(), placed);
        EngineHost.Run(0.1f);
        // The scale grows past 1 and then settles at exactly one after 0.3 seconds in total.
        Assert.InRange(scale.localScale.x, 1.001f, 1.1f);
        EngineHost.Run(0.2f);
        Assert.Equal(Vector3.one, scale.localScale);

        // Going straight from Broken to Default spawns a FancyEvent parented to the building's
        // transform.
        fountain.State = WorldObjectState.Broken;
        fountain.State = WorldObjectState.Default;
        var fancy = Object.FindObjectOfType<FancyEvent>().gameObject;
        Assert.Same(scale, fancy.transform.parent);
        EngineHost.Run(0.35f);
        // The broken sprite is kept for about 0.35 seconds and is replaced by 0.45 seconds.
        Assert.Equal("fountain_broken", sprite.sprite.name);
        EngineHost.Run(0.1f);
        Assert.Equal("fountain", sprite.sprite.name);
        GameSystem.TaskEventObjectController.DestroyObject(fancy);
        // Unity's overloaded == treats a destroyed object as null, so this shows DestroyObject
        // removed it at once.
        Assert.True(fancy == null);
    }
}
