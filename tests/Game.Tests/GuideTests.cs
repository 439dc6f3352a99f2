using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GuideTests
{
    static Vector2 OnScreen(uint cell)
    {
        return Camera.main.WorldToScreenPoint(EntityManager.Instance.GetSphere(cell).sphereScript.transform.position);
    }

    // A finger down on the first cell, moved over the next ones, and lifted on the last.
    static void Swipe(params uint[] cells)
    {
        foreach (uint cell in cells)
        {
            Input.SetMouse(OnScreen(cell), true);
            Player.Step();
        }
        Input.SetMouse(OnScreen(cells.Last()), false);
        Player.Step();
    }

    static string LastFloatingText()
    {
        FloatTextBox box = UGuiManager.Instance.rootNode.GetComponentsInChildren<FloatTextBox>().LastOrDefault();
        return box != null ? box.content.text : null;
    }

    static void Melee() { Hand.Click(Hand.Find("UI_MainMenu(Clone)").transform.Find("Melee").gameObject); }

    [Fact]
    public void ANewPlayerPlaysTheTutorialAndTheNextMeleeIsAMatch()
    {
        using (var test = new TestServer())
        {
            var heard = new List<string>();
            var names = new[] { "GuideUI_Close", "GuideUIOpen_1", "GuideUIOpen_2" };
            EventCallBack[] listeners = names.Select(n => (EventCallBack)(args => heard.Add(n))).ToArray();
            for (int i = 0; i < names.Length; i++) EventDispatcher.Instance.On(names[i], listeners[i]);
            var exceptions = new List<string>();
            System.Action<LogType, string> log = (type, text) => { if (type == LogType.Exception) exceptions.Add(text); };
            Debug.logged += log;
            TestServer.LogIn();
            Melee();

            // The board: the player's 60, a neutral 20 and the enemy's 5; the hint is up.
            Assert.True(Player.StepUntil(() => Application.loadedLevelName == "guide" && EntityManager.Instance.GetSpheres().Count == 3));
            ulong me = PlayerModel.Player.PlayerID;
            SphereModel[] cells = new uint[] { 1, 2, 3 }.Select(EntityManager.Instance.GetSphere).ToArray();
            Assert.Equal(new ulong[] { me, 0, 1 }, cells.Select(c => c.OwnerId));
            Assert.Equal(new uint[] { 60, 20, 5 }, cells.Select(c => c.CurPower));
            Assert.True(Hand.Find("UI_GuideShow/Tip").activeSelf);

            // After the narration any swipe goes; the neutral cell is taken.
            Assert.True(Player.StepUntil(() => GuideControl.Instance.guideStart));
            Swipe(1, 2);
            Assert.False(GuideControl.Instance.guideStart);
            Assert.True(Player.StepUntil(() => cells[1].OwnerId == me));

            // Then it takes two attackers: one alone is refused with the hint, two take the enemy's cell.
            Assert.True(Player.StepUntil(() => GuideControl.Instance.guideStart));
            Swipe(1, 3);
            Assert.Equal("请按手指方向滑动哦~", LastFloatingText());
            Assert.True(GuideControl.Instance.guideStart);
            Swipe(1, 2, 3);
            Assert.True(Player.StepUntil(() => cells[2].OwnerId == me));
            Assert.Equal(new[] { "GuideUI_Close", "GuideUIOpen_1", "GuideUI_Close", "GuideUIOpen_2" }, heard);
            for (int i = 0; i < names.Length; i++) EventDispatcher.Instance.Off(names[i], listeners[i]);
            Debug.logged -= log;
            Assert.Empty(exceptions);

            // Guide over: 1038 counts it on the server, 1016 brings the count back, 1039 the rank screen.
            GameObject rank = null;
            Assert.True(Hand.Live(() => PlayerModel.Player.GuideID == 1 && (rank = GameObject.Find("UI_Rank_up(Clone)")) != null));
            Assert.Equal(1u, test.Server.GetAccount("abc").GuideCount);

            // Back to the menu, and melee now goes to a match.
            Hand.Click(rank.transform.Find("Result/Back").gameObject);
            Assert.True(Hand.Live(() => GameObject.Find("UI_MainMenu(Clone)") != null));
            Player.Step();
            Melee();
            Assert.True(Hand.Live(() => Application.loadedLevelName == "main"));
        }
    }
}
