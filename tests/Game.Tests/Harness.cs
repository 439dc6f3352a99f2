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
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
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

    /// Steps frames at real-time pace (the stand-in server runs on the clock) until the condition holds.
    public static bool Live(Func<bool> condition, float seconds = 30f)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < seconds)
        {
            if (condition()) return true;
            Player.Step();
            System.Threading.Thread.Sleep(30);
        }
        return condition();
    }

    public static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        Xunit.Assert.True(go != null, path + " not found");
        return go;
    }
}

/// The stand-in server on free loopback ports, with the client's settings pointed at it.
sealed class TestServer : IDisposable
{
    public readonly GameServer.Server Server;

    public TestServer(int loginPort = 0)
    {
        Server = new GameServer.Server("127.0.0.1", loginPort, 0, 0, 0);
        Server.Settings.CountdownSeconds = 3;
        Server.Start();
        ServerConfig.Instance.LoginServerIP = "127.0.0.1";
        ServerConfig.Instance.LoginServerPort = Server.LoginPort;
        ServerConfig.Instance.IMServerPort = Server.ImPort;
        ServerConfig.Instance.NoticeUrl = "http://127.0.0.1:" + Server.HttpPort + "/notice";
    }

    public static int FreePort()
    {
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// Starts the program at level login and steps until the login FSM shows the main menu.
    public static void LogIn()
    {
        Net.NetClient.Instance.Disconnect();
        // What a new process would start with: no entities, a new profile, no tutorial step.
        EntityManager.Instance.ClearAllData();
        PlayerModel.Player = null;
        GameMgr.Instance.GuideID = 0;
        GameMgr.Instance.curGameMode = GameType.New;
        GameMgr.Instance.IsBattleOver = false;
        EntityManager.Instance.Pause = false;
        Player.Start("login");
        Xunit.Assert.True(Hand.Live(() => GameObject.Find("UI_MainMenu(Clone)") != null), "no main menu");
        Player.Step();
    }

    public void Dispose()
    {
        Net.NetClient.Instance.Disconnect();
        Server.Dispose();
    }
}
