using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a cleared world, the log captured, and a host's way of building a scene (objects made
/// inactive, fields set, then activated) and stepping frames.
/// </summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        EngineHost.Reset();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        EngineHost.Reset();
    }

    protected string Log
    {
        get { return log.ToString(); }
    }

    /// <summary>
    /// A root is made inactive, so nothing wakes before the test activates it; a child stays active under it.
    /// </summary>
    protected static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent == null) go.SetActive(false);
        else go.transform.parent = parent.transform;
        return go;
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++) EngineHost.Step(deltaTime);
    }
}
