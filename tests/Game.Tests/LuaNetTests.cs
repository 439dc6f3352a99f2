/*
 * Runs Lua/LuaNetTests.lua against the game. One test has Lua build a message that the local
 * server answers. The other has Lua build a panel and a dialog, and each Lua callback is recorded
 * in the script's calls list. Script loads the file and returns its LuaNetTests table, and Calls
 * copies that list into C# strings so a test can compare the exact callback order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LuaNetTests
{
    static LuaTable Script()
    {
        LuaManager.Instance.DoFile(Path.Combine(AppContext.BaseDirectory, "Lua", "LuaNetTests.lua"));
        return LuaManager.Instance.GetTable("LuaNetTests");
    }

    static List<string> Calls(LuaTable script)
    {
        var calls = new List<string>();
        var t = (LuaTable)script["calls"];
        // Lua arrays start at 1 and reading stops at the first nil: for calls {"a","b"}, t[3] is
        // null and the loop ends with two strings.
        for (int i = 1; t[i] != null; i++) calls.Add(t[i].ToString());
        return calls;
    }

    [Fact]
    public void AMessageBuiltInLuaReachesTheServerAndItsAnswerReachesLua()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            GameServer.Account account = test.Server.GetAccount(PlayerModel.Player.PlayerID);
            // The IM entry stores its coordinates too: it goes first.
            Assert.True(Hand.Live(() => account.ImEntered));
            LuaTable script = Script();
            // Enter gets longitude 113.25 and latitude 23.5, which the server account stores. Both
            // values are exact in binary floating point, so the float equality checks below hold.
            LuaManager.Instance.CallFunction("LuaNetTests.Enter", 113.25f, 23.5f);
            Assert.True(Hand.Live(() => script["result"] != null));
            Assert.Equal(1001L, script["result"]);
            Assert.Equal(113.25f, account.Longitude);
            Assert.Equal(23.5f, account.Latitude);
        }
    }

    [Fact]
    public void ALuaPanelListensThroughUGuiManagerAndCountsDownWithATimerItem()
    {
        // No TestServer is created here: the panel and the dialog are driven without a login.
        Player.Start("launcher");
        Player.Step();
        LuaTable script = Script();
        var timerObject = new GameObject("Timer");
        timerObject.AddComponent<TimerItem>();
        // The TimerItem is handed to Lua's Panel function, whose first return value is the panel
        // GameObject.
        var panel = (GameObject)LuaManager.Instance.CallFunction("LuaNetTests.Panel", timerObject)[0];
        Assert.Equal("btn_close", panel.transform.Find("Close").GetComponent<Image>().sprite.name);
        bool music = ClientConfig.IsMusicOn;
        // Two clicks toggle Music twice, so the expected list holds the flipped value and then the
        // original one, both lowercased to match Lua's true and false.
        Hand.Click(panel.transform.Find("Music").gameObject);
        Hand.Click(panel.transform.Find("Music").gameObject);
        Hand.Click(panel);
        // Press, drag with delta (3,4), and release are sent straight through ExecuteEvents,
        // giving "press true", "drag true" and "press false" in that order.
        ExecuteEvents.Execute(panel, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
        ExecuteEvents.Execute(panel, new PointerEventData(null) { delta = new Vector2(3, 4) }, ExecuteEvents.dragHandler);
        ExecuteEvents.Execute(panel, new PointerEventData(null), ExecuteEvents.pointerUpHandler);
        Hand.Click(panel.transform.Find("Close").gameObject);
        // 70 frames let the timer started in Lua count down, so its "left" and "timer end" entries
        // follow the close button's entry.
        Player.Step(70);

        // A Lua dialog runs the Lua function of its ensure button, the cancel function of its other, and Lua hides it.
        GameObject dialog = UGuiManager.Instance._dialogTwo.gameObject;
        LuaManager.Instance.CallFunction("LuaNetTests.Dialog");
        Assert.Equal("Leave the room?", dialog.transform.Find("Content").GetComponent<Text>().text);
        Assert.Equal("Stay", dialog.transform.Find("Cancel/Text").GetComponent<Text>().text);
        Hand.Click(dialog.transform.Find("Ensure").gameObject);
        // The dialog is shown three times. Ensure records "ensure", Cancel records "cancel", and
        // the third showing is closed by Lua's Hide, which also hides the panel.
        LuaManager.Instance.CallFunction("LuaNetTests.Dialog");
        Hand.Click(dialog.transform.Find("Cancel").gameObject);
        LuaManager.Instance.CallFunction("LuaNetTests.Dialog");
        LuaManager.Instance.CallFunction("LuaNetTests.Hide");
        Assert.False(dialog.activeSelf);
        Assert.False(panel.activeSelf);
        Assert.Equal(new[] { "sprite true", "toggle " + (!music).ToString().ToLower(), "toggle " + music.ToString().ToLower(), "click true",
            "press true", "drag true", "press false", "button true", "left 1.0", "left 0.0", "timer end true", "ensure", "cancel" },
            Calls(script));
    }
}
