using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and no saved preferences.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>A start of the game as the host makes it, run past the manager's Start.</summary>
    protected static GameManager Launch()
    {
        EngineLoop.Reset();
        GameManager manager = FirstScene.Build();
        EngineLoop.Run(0.2f);
        return manager;
    }

    protected static void Run(GameManager manager, System.Collections.IEnumerator routine)
    {
        manager.StartCoroutine(routine);
        EngineLoop.Run(0.1f);
    }
}
