using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Dratania;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world in a fresh save folder, with the static game events and
/// the cached models cleared, as a fresh start of the game would have them.
/// </summary>
public abstract class TestWorld : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected TestWorld()
    {
        Restart();
    }

    /// <summary>A new start of the program over the same save folder.</summary>
    protected void Restart()
    {
        EngineHost.Reset(Folder);
        GameEvents.Dispose();
        Analytics.SentEvents.Clear();
        var cache = typeof(ModelsController).GetField("CachedModels", BindingFlags.NonPublic | BindingFlags.Static);
        ((IDictionary)cache.GetValue(null)).Clear();
    }

    public void Dispose()
    {
        Restart();
        Directory.Delete(Folder, true);
    }
}
