using System.Collections.Generic;
using System.Linq;
using Protocol;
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

    // A melee match of a new account, the bots' first moves held back.
    static void Melee(TestServer test)
    {
        test.Server.Settings.BotFirstDelay = 1000;
        test.Server.CreateAccount("abc", "111").GuideCount = 1;
        TestServer.LogIn();
        Hand.Click(Hand.Find("UI_MainMenu(Clone)").transform.Find("Melee").gameObject);
        Assert.True(Hand.Live(() => GameObject.Find("UI_BattleMain(Clone)") != null));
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

    [Fact]
    public void ALevelThreeCellHasARingOfOrbitingTrailsAndALevelOneCellNone()
    {
        using (var test = new TestServer())
        {
            Melee(test);

            // A neutral level 3 cell of power 30: half of it, 15, is split into 8 trails, each with its missile.
            SphereModel lv3 = EntityManager.Instance.GetSpheres().Values.First(s => s.playType == 3);
            Assert.Equal(30u, lv3.CurPower);
            SplineFollow2D[] trails = null;
            Assert.True(Hand.Live(() => (trails = lv3.sphereScript.GetComponentsInChildren<SplineFollow2D>()).Length == 8
                && trails.All(t => t.missileTs != null)));
            Assert.All(trails, t => Assert.NotNull(t.missileTs.Find("cell").GetComponent<SpriteRenderer>()));

            // The missiles fly along their splines around the cell, frame after frame.
            Vector3 centre = lv3.sphereScript.transform.position;
            Vector3[] before = trails.Select(t => t.missileTs.position).ToArray();
            Player.Step(5);
            for (int i = 0; i < trails.Length; i++)
            {
                Vector3 now = trails[i].missileTs.position;
                Assert.NotEqual(before[i], now);
                float away = Vector3.Distance(new Vector3(now.x, now.y, 0), new Vector3(centre.x, centre.y, 0));
                Assert.InRange(away, 0.5f, 1.8f);
            }

            SphereModel lv1 = EntityManager.Instance.GetSpheres().Values.First(s => s.playType == 1);
            Assert.Empty(lv1.sphereScript.GetComponentsInChildren<SplineFollow2D>());
        }
    }

    [Fact]
    public void CellsSentAgainAfterAResetOrInAMoveUpdateTakeTheirPlaces()
    {
        using (var test = new TestServer())
        {
            Melee(test);

            // A new cell in a move update outside the tutorial is kept; only the tutorial's manager builds its view.
            EntityManager.Instance.UpdateMoveSpheres(new List<stCellEntity> { new stCellEntity { uiEntityId = 90, uiCellType = 1 } });
            Assert.Null(EntityManager.Instance.GetSphere(90).sphereScript);

            // After a reset the pooled views go out again; the first keeps its skin (same type) and moves to its new cell.
            SphereModel first = EntityManager.Instance.GetSpheres().Values.First();
            GameMgr.Instance.clearByResetGame();
            var again = new stCellEntity { uiEntityId = 1, uiCellType = first.playType, uiCellNum = 5, curPos = new stPosition { x = 400, y = 300 } };
            EntityManager.Instance.UpdateSphere(new List<stCellEntity> { again });
            CellRootView view = EntityManager.Instance.GetSphere(1).sphereScript;
            Assert.Same(first.sphereScript, view);
            Assert.Equal(new Vector3(20, 15, 0), view.transform.position);
        }
    }
}
