using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would: the loader scene, 20 seconds of frames of 1/60 s, then quit.
/// The saved models go to the folder named on the command line (default: saves/ beside the program).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var folder = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "saves"));
        EngineHost.Reset(folder);
        Scenes.BuildLoader();
        EngineHost.Run(20f);
        EngineHost.Quit();
        Console.WriteLine("[Example] Saved models in " + folder);
    }
}
