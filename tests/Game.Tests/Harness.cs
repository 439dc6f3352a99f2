using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Test helpers: a data folder of the tests' own, and a second start of the program in the same process.
static class Harness
{
    [ModuleInitializer]
    internal static void UseOwnDataFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA", dir);
    }

    /// Loads the game afresh (new statics, PlayerPrefs read from disk) and reads a static property of one of its classes.
    public static object NextStart(string type, string property)
    {
        var context = new NextStartContext();
        try
        {
            Assembly game = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Game.dll"));
            return game.GetType(type).GetProperty(property).GetValue(null);
        }
        finally { context.Unload(); }
    }

    /// The game and the engine loaded again, beside the ones running.
    class NextStartContext : AssemblyLoadContext
    {
        public NextStartContext() : base("next start", true) { }

        protected override Assembly Load(AssemblyName name)
        {
            return name.Name == "Game" || name.Name == "UnityEngine"
                ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }
}

/// A player's hand: clicks and finds through the engine's event system, as the host does.
static class Hand
{
    public static void Click(GameObject go)
    {
        UnityEngine.EventSystems.ExecuteEvents.Execute(go, new UnityEngine.EventSystems.PointerEventData(null),
            UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
    }

    public static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        Xunit.Assert.True(go != null, path + " not found");
        return go;
    }
}
