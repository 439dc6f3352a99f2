using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests
{
    static void Swipe(Vector3 from, Vector3 to)
    {
        Input.SetMouse(Camera.main.WorldToScreenPoint(from), true);
        Player.Step(2);
        Input.SetMouse(Camera.main.WorldToScreenPoint(to), true);
        Player.Step(2);
        Input.SetMouse(Camera.main.WorldToScreenPoint(to), false);
        Player.Step(2);
    }

    [Fact]
    public void AMatchAgainstTheServer()
    {
        using (var test = new TestServer())
        {
            GameServer.Account account = test.Server.CreateAccount("abc", "111");
            account.GuideCount = 1;
            account.Nickname = "Ann";
            TestServer.LogIn();
            Hand.Click(Hand.Find("UI_MainMenu(Clone)").transform.Find("Melee").gameObject);
            GameObject hud = null;
            Assert.True(Hand.Live(() => (hud = GameObject.Find("UI_BattleMain(Clone)")) != null));

            // Cells and players as the server laid them out, the player's own labelled and coloured as his.
            GameServer.Room room = test.Server.CurrentRoom;
            Assert.Equal(room.Cells.Count, EntityManager.Instance.GetSpheres().Count);
            SphereModel mine = PlayerModel.Player.GetList().Single();
            CellRootView view = mine.sphereScript;
            Assert.Equal(new Vector3(room.GetCell(mine.id).X / 20f, room.GetCell(mine.id).Y / 20f, 0), view.transform.position);
            Assert.Equal("Me: " + account.Nickname, view.GetComponentInChildren<TextMesh>(true).text);
            Assert.Equal(DataConfig.Instance.GetTeamColor((int)PlayerModel.Player.index), PlayerModel.Player.color);

            // The HUD timer runs down.
            Text timer = hud.transform.Find("Time").GetComponent<Text>();
            string before = timer.text;
            Player.Step(65);
            Assert.NotEqual(before, timer.text);

            // A swipe from the own cell to a neutral one: 3058, missiles, and the cell changes hands.
            SphereModel target = EntityManager.Instance.GetSpheres().Values.Where(s => s.OwnerId == 0 && s.playType != 0)
                .OrderBy(s => Vector3.Distance(s.sphereScript.transform.position, view.transform.position)).First();
            Swipe(view.transform.position, target.sphereScript.transform.position);
            Assert.True(Hand.Live(() => Object.FindObjectsOfType<Missile>().Length > 0));
            Assert.True(Hand.Live(() => target.OwnerId == PlayerModel.Player.PlayerID));
            Assert.Equal(room.GetCell(target.id).Power, target.CurPower);

            // The Expression button opens the list; an emote goes through the server, comes back as the banner and
            // closes the list; during the cooldown the button opens nothing and nothing more is sent.
            GameObject emotes = hud.transform.Find("Expression/Emotes").gameObject;
            Assert.False(emotes.activeSelf);
            Hand.Click(hud.transform.Find("Expression/Button").gameObject);
            Assert.True(emotes.activeSelf);
            Hand.Click(emotes.transform.Find("Emote2").gameObject);
            Assert.False(emotes.activeSelf);
            Assert.True(Hand.Live(() => GameObject.Find("UI_Expression(Clone)") != null));
            Assert.Equal("2", test.Server.LastChat.Content);
            int sent = test.Server.ChatLines.Count;
            Hand.Click(hud.transform.Find("Expression/Button").gameObject);
            Hand.Click(emotes.transform.Find("Emote3").gameObject);
            Assert.False(Hand.Live(() => test.Server.ChatLines.Count > sent, 2f));
            Assert.False(emotes.activeSelf);

            // The end: the rank screen in the server's order, then back to the menu.
            room.EndNow();
            GameObject rank = null;
            Assert.True(Hand.Live(() => (rank = GameObject.Find("UI_Rank_up(Clone)")) != null));
            Player.Step(2);
            string[] names = rank.GetComponentsInChildren<ResultItem>().Select(r => r.transform.Find("Name").GetComponent<Text>().text).ToArray();
            Assert.Equal(room.Ranks.Select(r => r.Name).ToArray(), names);
            Hand.Click(rank.transform.Find("Result/Back").gameObject);
            Assert.True(Hand.Live(() => Application.loadedLevelName == "login" && GameObject.Find("UI_MainMenu(Clone)") != null));
        }
    }
}
