using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and no saved preferences, and each static event of the game
/// keeps only the no-op it was made with.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();

        foreach (var type in typeof(Level).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.GetValue(null) is Delegate events)
                    field.SetValue(null, events.GetInvocationList()[0]);

        GameState.State = GameStates.Login;
        typeof(Ninja).GetField("_theme", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "black");
        File.Delete("PlayerPrefs.txt");
        UnityEngine.Random.InitState(1);
    }
}
