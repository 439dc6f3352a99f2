using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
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
        var context = new AssemblyLoadContext("next start", true);
        context.Resolving += (c, name) => c.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
        try
        {
            Assembly game = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Game.dll"));
            return game.GetType(type).GetProperty(property).GetValue(null);
        }
        finally { context.Unload(); }
    }
}
