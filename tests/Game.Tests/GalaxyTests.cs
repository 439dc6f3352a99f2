using System.Linq;
using UnityEngine;
using Xunit;

public class GalaxyTests
{
    static string Text(string key) { return LanguageMgr.Instance.GetText(key); }
    static starModel Star(int id) { return galaxyDataMgr.Instance.GetStarScript(id); }

    // PlayerModel.Player outlives Player.Start in this process: a program's start begins at level 0.
    static void LogIn(TestServer test, ushort level, uint headId = 0)
    {
        GameServer.Account account = test.Server.CreateAccount("abc", "111");
        account.Level = level;
        account.HeadId = headId;
        PlayerModel.Player.LV = 0;
        TestServer.LogIn();
    }

    // Every star is lit (a constellation star's Bright child, a planet's halo) iff the level reaches it, and
    // the flash and the next-galaxy panel sit on the next star.
    static void AssertMap(int level, int next)
    {
        foreach (starModel s in Object.FindObjectsOfType<starModel>())
        {
            Transform light = s.transform.Find(s.isConstellation ? "Bright" : "Halo");
            Assert.Equal(s.lvmit <= level, s.Bright);
            if (light != null) Assert.Equal(s.Bright, light.gameObject.activeSelf);
        }
        galaxyDataMgr g = galaxyDataMgr.Instance;
        Assert.Equal(next, g.NextStarID);
        Assert.True(g.bowen.activeSelf);
        Assert.Same(Star(next).transform, g.bowen.transform.parent);
        UINextGalaxy panel = g.Galaxy.uiNextGalaxy;
        // It follows the star (a planet orbits on after the panel's move in the frame).
        Assert.True(Vector3.Distance(Star(next).transform.position, panel.transform.position) < 0.1f);
        Assert.Equal(string.Format(Text("UIMainMenu_OccupyCondition"), Star(next).lvmit, Star(next).name), panel.m_text.text);
    }

    static string Tap(string constellation)
    {
        Vector3 p = galaxyDataMgr.Instance.GetGalaxyCamera().WorldToScreenPoint(Hand.Find("Galaxy/Map/" + constellation).transform.position);
        Input.SetMouse(p, true);
        Player.Step();
        Input.SetMouse(p, false);
        Player.Step();
        FloatTextBox box = UGuiManager.Instance.rootNode.GetComponentsInChildren<FloatTextBox>().LastOrDefault();
        return box != null ? box.content.text : null;
    }

    [Fact]
    public void APlayerSeesTheStarsUpToTheLevelLitAndTheNextMarked()
    {
        using (var test = new TestServer())
        {
            LogIn(test, 6, 40010010);
            AssertMap(6, 20030);
            // The player's head icon sits on the star lit last.
            UICurrentGalaxy current = Hand.Find("Galaxy/UICurrentGalaxy").GetComponent<UICurrentGalaxy>();
            Assert.Equal(Star(20020).transform.position, current.transform.position);
            Assert.Equal("40010010", current.icon.sprite.name);
        }
    }

    [Fact]
    public void ANewStartOfTheMapDrawsTheLevelAlreadyKnown()
    {
        using (var test = new TestServer())
        {
            LogIn(test, 6);
            // The level login again (as after a match): the level is the same, no level-up.
            TestServer.LogIn();
            AssertMap(6, 20030);
        }
    }

    [Fact]
    public void ALevelUpFromTheServerMovesTheMarker()
    {
        using (var test = new TestServer())
        {
            LogIn(test, 6);
            test.Server.PushAvatarUpdate(test.Server.GetAccount("abc"), Protocol.EnumUpdateAvatarType.UpdateAvatarType_Level, 7);
            Assert.True(Hand.Live(() => PlayerModel.Player.LV == 7));
            Player.Step();
            AssertMap(7, 30010);
        }
    }

    [Fact]
    public void TapsOnABrightABrighteningAndADarkConstellationSayHowFarTheyAre()
    {
        using (var test = new TestServer())
        {
            LogIn(test, 9);
            Assert.Equal(string.Format(Text("Zodiac_AllBright"), Text("Galaxy_Aries")), Tap("Aries"));
            Assert.Equal(string.Format(Text("Zodiac_NextBright"), 10, Text("Galaxy_Alcyone")), Tap("Taurus"));
            Assert.Equal(string.Format(Text("Zodiac_AllDark"), Text("Galaxy_Taurus")), Tap("Gemini"));
        }
    }

    [Fact]
    public void TheFirstConstellationDarkAsksForTheSolarSystem()
    {
        using (var test = new TestServer())
        {
            LogIn(test, 3);
            AssertMap(3, 10040);
            Assert.Equal(string.Format(Text("Zodiac_AllDark"), Text("UIMainMenu_SolarSystem")), Tap("Aries"));
        }
    }
}
