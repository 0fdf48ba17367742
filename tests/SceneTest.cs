/*
 * Shared base for the scene tests: xUnit constructs it once per test, so each test gets a freshly
 * built scene and its own log. Console output goes into a StringWriter until Dispose restores the
 * previous writer; since the console and the host are global, parallel test runs are turned off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene for each test and keeps the log that it prints.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly TextWriter stdout = Console.Out;
    readonly StringWriter log = new StringWriter();
    protected readonly UI ui;

    protected SceneTest()
    {
        // Redirecting before Scene.Build captures the lines printed while the scene starts.
        Console.SetOut(log);
        Scene.Build();
        ui = UI.Instance;
    }

    protected string Log
    {
        get { return log.ToString(); }
    }

    protected void ClearLog()
    {
        log.GetStringBuilder().Clear();
    }

    protected static void Frames(int count, float deltaTime = 1 / 30f)
    {
        for (int i = 0; i < count; i++)
        {
            // Each step advances the host by one frame of deltaTime, 1/30 s by default.
            Host.Frame(deltaTime);
        }
    }

    protected static GameObject Find(string name)
    {
        // Returns the first object with exactly this name, or null when none has it.
        foreach (GameObject go in Host.Objects)
        {
            if (go.name == name)
            {
                return go;
            }
        }
        return null;
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
    }
}
