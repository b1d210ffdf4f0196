using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine stand-in with the example's scenes registered, the shared
/// static state cleared, and what the scripts log kept in Log.
/// </summary>
public abstract class GameTest
{
    protected readonly List<string> Log = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        Engine.Log = Log.Add;
        foreach (var f in typeof(GlobalGameHandler).GetFields(BindingFlags.Static | BindingFlags.Public))
            f.SetValue(null, f.FieldType.IsValueType ? System.Activator.CreateInstance(f.FieldType) : null);
        MainMenuController.isBack = false;
        BuutonFunctionHandler.playerLeaveCar = true;
        Scenes.Register();
    }

    protected static GameObject Get(string name) => Host.Get(name);

    protected static T Get<T>(string name) => Host.Get(name).GetComponent<T>();

    protected static bool Active(string name) => Host.Get(name).activeInHierarchy;

    protected bool Logged(string text) => Log.Any(l => l.Contains(text));

    /// <summary>Loads a scene as the engine does, and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        Engine.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>A scene of the test's own, loaded.</summary>
    protected static void Load(System.Action build)
    {
        Engine.AddScene("Test", build);
        Load("Test");
    }

    /// <summary>The play scene at a level, as OK in the briefing opens it.</summary>
    protected static void Play(int levelNo = 0)
    {
        GlobalGameHandler.LevelNo = levelNo;
        Load("Loading");
    }
}
