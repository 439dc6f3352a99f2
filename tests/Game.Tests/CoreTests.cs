using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void PlayerStartLoadsLoginAndRunsGameLauncher()
    {
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        Player.Start("login");

        Assert.Equal("login", Application.loadedLevelName);
        Assert.NotNull(Object.FindObjectOfType<GameLauncher>());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

        // Loom, started by GameLauncher, runs work queued from another thread on the main thread in the next frame.
        int mainThread = Thread.CurrentThread.ManagedThreadId, ranOn = 0;
        var worker = new Thread(() => Loom.QueueOnMainThread(() => ranOn = Thread.CurrentThread.ManagedThreadId));
        worker.Start();
        worker.Join();
        Assert.Equal(0, ranOn);
        Player.Step();
        Assert.Equal(mainThread, ranOn);
    }

    [Fact]
    public void EventsCrossBetweenDispatcherAndEmitters()
    {
        Player.Start("login");
        Player.Step();
        Assert.NotNull(Object.FindObjectOfType<HeartbeatCounter>());
        int disconnects = 0, selfRemoving = 0;
        EventCallBack onDisconnect = args => disconnects++;
        EventCallBack once = null;
        once = args => { selfRemoving++; EventDispatcher.Instance.Off("Network_Disconnected", once); };
        EventDispatcher.Instance.On("Network_Disconnected", once);
        EventDispatcher.Instance.On("Network_Disconnected", onDisconnect);
        try
        {
            // Heartbeats emitted on the dispatcher reach the counter's own listener and keep the connection alive.
            for (int second = 0; second < 40; second++)
            {
                EventDispatcher.Instance.Emit("heart_beat_received");
                Player.Step(30);
            }
            Assert.Equal(0, disconnects);

            // Without them, the counter's Emit reaches the dispatcher's listeners after 30 seconds.
            Player.Step(32 * 30);
            Assert.Equal(1, disconnects);
            Assert.Equal(1, selfRemoving);
            Player.Step(32 * 30);
            Assert.Equal(2, disconnects);
            Assert.Equal(1, selfRemoving);
        }
        finally
        {
            EventDispatcher.Instance.Off("Network_Disconnected", onDisconnect);
        }
    }

    [Fact]
    public void EventDispatcherRules()
    {
        var received = new List<object[]>();
        EventCallBack second = args => received.Add(args);
        EventCallBack first = args => EventDispatcher.Instance.Off("rules", second);
        EventCallBack neverAdded = args => { };
        EventDispatcher.Instance.On("rules", first);
        EventDispatcher.Instance.On("rules", second);

        // A listener removed by an earlier one during the send is not called.
        EventDispatcher.Instance.Emit("rules", 1);
        Assert.Empty(received);

        // Removing a listener that was never added changes nothing.
        EventDispatcher.Instance.Off("rules", neverAdded);
        EventDispatcher.Instance.Off("no such event", neverAdded);
        EventDispatcher.Instance.Off("rules", first);
        EventDispatcher.Instance.On("rules", second);

        // Arguments arrive as emitted: boxed values keep their types, an array is the argument list.
        EventDispatcher.Instance.Emit("rules", 7u, "x", 2.5f);
        EventDispatcher.Instance.Emit("rules", new[] { "user", "token" });
        EventDispatcher.Instance.Emit("rules");
        EventDispatcher.Instance.Off("rules", second);
        Assert.Equal(new object[] { 7u, "x", 2.5f }, received[0]);
        Assert.Equal(new object[] { "user", "token" }, received[1]);
        Assert.Empty(received[2]);
    }

    [Fact]
    public void ClientConfigSettingsAreReadBackAtTheNextStart()
    {
        string data = System.Environment.GetEnvironmentVariable("GAME_DATA");
        string fresh = Path.Combine(data, "fresh");
        try
        {
            // Before any Save, a first start has the defaults.
            System.Environment.SetEnvironmentVariable("GAME_DATA", fresh);
            Assert.Equal(0.1f, Harness.NextStart("ClientConfig", "ScreenDragSpeed"));
            Assert.Equal(0.96f, Harness.NextStart("ClientConfig", "ScreenInertia"));
            Assert.Equal(true, Harness.NextStart("ClientConfig", "IsMusicOn"));
            Assert.Equal(0UL, Harness.NextStart("ClientConfig", "AccountID"));
        }
        finally { System.Environment.SetEnvironmentVariable("GAME_DATA", data); }

        Player.Start("login");
        ClientConfig.ScreenDragSpeed = 0.45f;
        ClientConfig.IsMusicOn = false;
        ClientConfig.AccountID = 1234567890123456789UL;
        ClientConfig.ServerIndex = 2;
        ClientConfig.Save();
        ClientConfig.IsAttackLineOn = false;   // changed after the save: not written

        Assert.Equal(0.45f, Harness.NextStart("ClientConfig", "ScreenDragSpeed"));
        Assert.Equal(false, Harness.NextStart("ClientConfig", "IsMusicOn"));
        Assert.Equal(1234567890123456789UL, Harness.NextStart("ClientConfig", "AccountID"));
        Assert.Equal(2, Harness.NextStart("ClientConfig", "ServerIndex"));
        Assert.Equal(true, Harness.NextStart("ClientConfig", "IsAttackLineOn"));
    }
}
