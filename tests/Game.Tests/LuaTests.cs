/*
 * Checks the Lua side of the game after Player.Start. Lua must boot and run its start code,
 * Lua/LuaTests.lua must reach wrapped engine and game classes, and LuaBehaviour and TimerItem must
 * call into their owner tables through the component lifecycle. StartAndCapture starts at level
 * login, steps one frame and then loads the script. Calls reads the script's calls list back from
 * Lua, so a test can compare recorded call orders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    static List<string> StartAndCapture()
    {
        var logs = new List<string>();
        // The handler is added before the start so that messages logged during boot are captured
        // too.
        Debug.logged += (type, text) => logs.Add(type + " " + text);
        Player.Start("login");
        Player.Step();
        LuaManager.Instance.DoFile(Path.Combine(AppContext.BaseDirectory, "Lua", "LuaTests.lua"));
        return logs;
    }

    static List<string> Calls()
    {
        var calls = new List<string>();
        LuaTable t = (LuaTable)LuaManager.Instance.GetTable("LuaTests")["calls"];
        // Reading starts at Lua's index 1 and stops at the first nil entry.
        for (int i = 1; t[i] != null; i++) calls.Add(t[i].ToString());
        return calls;
    }

    [Fact]
    public void PlayerStartBootsLuaAndRunsGameStart()
    {
        bool started = false;
        EventCallBack onStarted = args => started = true;
        // The listener is subscribed before Player.Start so an emission in the first frame is
        // caught. It is removed in finally so that later starts do not set this local.
        EventDispatcher.Instance.On("LuaMangager_Started", onStarted);
        var logs = new List<string>();
        Action<LogType, string> log = (type, text) => logs.Add(text);
        Debug.logged += log;
        try
        {
            Player.Start("login");
            // LuaManager.Instance exists right after Start, but the started event and the
            // GameStart log are seen only after one Player.Step.
            Assert.NotNull(LuaManager.Instance);
            Player.Step();
            Assert.True(started);
            Assert.Contains("GameStart", logs);
            Assert.Equal("Please enter a name.", LanguageMgr.Instance.GetText("UIMainMenu_NameNull"));
        }
        finally
        {
            Debug.logged -= log;
            EventDispatcher.Instance.Off("LuaMangager_Started", onStarted);
        }
    }

    [Fact]
    public void LuaReachesTheWrappedClasses()
    {
        List<string> logs = StartAndCapture();
        var go = new GameObject("Root");
        var child = new GameObject("Child");
        child.transform.SetParent(go.transform);
        // The child is inactive, and r[1] has to be this same object, so Lua's lookup has to find
        // a disabled child.
        child.SetActive(false);

        object[] r = LuaManager.Instance.CallFunction("LuaTests.Wraps", go, KeyCode.Tab);

        // Lua numbers come back as long, so KeyCode.Tab is compared as its int value widened to
        // long.
        Assert.Equal((long)(int)KeyCode.Tab, r[0]);
        Assert.Same(child, r[1]);
        var sound = (SoundModel)r[2];
        Assert.Equal("voice-1", sound.soundID);
        Assert.Equal(0.5f, sound.soundVolume);
        Assert.Equal(3f, sound.soundTime);
        Assert.Equal("Ann", sound.Sounder);
        Assert.Equal(new object[] { "voice-1", 3.0, "Ann" }, new[] { r[3], Convert.ToDouble(r[4]), r[5] });
        // A wrong argument count comes back to Lua as an error that pcall catches.
        Assert.Equal(false, r[6]);
        Assert.Contains("takes '0' arguments", r[7].ToString());
        Assert.Same(SoundModel.Instance, r[8]);
        Assert.Contains(logs, l => l.EndsWith("wraps reached"));
        // The process lives on and Lua still answers.
        Assert.Equal("OK", LanguageMgr.Instance.GetText("ConfirmBoxData_Ensure"));
    }

    [Fact]
    public void LuaBehaviourAndTimerItemRunTheirTables()
    {
        StartAndCapture();
        var panel = new GameObject("Panel");
        panel.SetActive(false);
        var behaviour = panel.AddComponent<LuaBehaviour>();
        // Owner is set while the object is inactive. Awake of a component added to an inactive
        // GameObject waits until activation, so "Awake go" sees the owner already set.
        behaviour.Owner = "LuaTestPanel";
        panel.SetActive(true);
        // Start runs in the next frame, so one step is needed before onClick to get Start ahead of
        // "Clicked".
        Player.Step();
        behaviour.onClick("Clicked");
        panel.SetActive(false);
        // DestroyImmediate after deactivation makes OnDisable and then OnDestroy the last two
        // entries.
        UnityEngine.Object.DestroyImmediate(panel);
        Assert.Equal(new[] { "Awake go", "OnEnable", "Start", "Clicked", "OnDisable", "OnDestroy" }, Calls());

        var timerObject = new GameObject("Timer");
        timerObject.SetActive(false);
        var timer = timerObject.AddComponent<TimerItem>();
        timer.Owner = "LuaTimerOwner";
        timer.callback = "OnTick";
        timer.endCallback = "OnEnd";
        timer.totalTime = 1f;
        // With a delay of 0.5 and a total of 1, ticks are expected at 0.5 and 1.0 before the end
        // callback.
        timer.delayTime = 0.5f;
        timerObject.SetActive(true);
        timer.start();
        // 90 frames pass the one-second total. The timer's entries start at index 6 because the
        // panel above recorded the first six.
        Player.Step(90);
        Assert.Equal(new[] { "tick true 0.5", "tick true 1.0", "end true" }, Calls().GetRange(6, 3));
    }
}
