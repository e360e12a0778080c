/*
 * Checks the lookups and helpers on data assets. Expedition indices come from their position in
 * the habitat array, and out-of-range, empty or unset arrays return null. Minutes become a
 * TimeSpan, event objects map to their prefabs, and IsoObjectModel.Clear resets its fields.
 */
using System;
using System.Linq;
using Dratania;
using UnityEngine;
using Xunit;

public class DataAssetTests : TestWorld
{
    [Fact]
    public void DataAssetsStampFindTimeAndClear()
    {
        var first = EngineHost.Asset<Expedition>("First", e => { e.mins = 90; e.Index = 7; });
        var second = EngineHost.Asset<Expedition>("Second");
        var habitat = EngineHost.Asset<HabitatExpeditions>("Habitat", h => h.Expeditions = new[] { first, second });
        var empty = EngineHost.Asset<HabitatExpeditions>("Empty", h => h.Expeditions = new Expedition[0]);
        var none = EngineHost.Asset<HabitatExpeditions>("None");
        // Indices are rewritten by position, so the 7 set on first becomes 0 and second gets 1.
        Assert.Equal(new[] { 0, 1 }, habitat.Expeditions.Select(e => e.Index));
        Assert.Same(second, habitat.GetExpedition(1));
        // Indices past either end, an empty array and an array never set all give null rather than
        // throwing.
        Assert.Null(habitat.GetExpedition(2));
        Assert.Null(habitat.GetExpedition(-1));
        Assert.Null(empty.GetExpedition(0));
        Assert.Null(none.GetExpedition(0));
        // mins = 90 gives 1 hour 30 minutes.
        Assert.Equal(new TimeSpan(1, 30, 0), first.GetTime());

        var smoke = EngineHost.Prefab("Smoke");
        var fancy = EngineHost.Prefab("Fancy");
        var objects = EngineHost.Asset<TaskEventObjects>("Objects", o => { o.smoke = smoke; o.fancy = fancy; });
        Assert.Same(smoke, objects.GetTaskEventObjectPrefab(TaskEventObject.Smoke));
        Assert.Same(fancy, objects.GetTaskEventObjectPrefab(TaskEventObject.FancyAutoDestroyed));
        // A cast value with no matching prefab, and an asset whose prefabs were never set, both
        // return null.
        Assert.Null(objects.GetTaskEventObjectPrefab((TaskEventObject)5));
        Assert.Null(EngineHost.Asset<TaskEventObjects>("Unset").GetTaskEventObjectPrefab(TaskEventObject.Smoke));

        var model = new IsoObjectModel { PrefabName = "Fountain", State = WorldObjectState.Broken, Coord = new Point(1, 2, 3) };
        // Clear puts the name, state and coordinate back to their default values.
        model.Clear();
        Assert.Equal("", model.PrefabName);
        Assert.Equal(WorldObjectState.Default, model.State);
        Assert.Equal(new Point(0, 0, 0), model.Coord);
    }
}
