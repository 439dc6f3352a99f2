/*
 * Checks view components level by level: the login screen's animation events, the UI manager's FPS
 * label, top camera and scene fade, the rank-up screen's experience bar, battle camera scaling and
 * the galaxy map's sort orders on a narrow screen, and a TextMesh Pro benchmark level. The last
 * tests call helper classes directly: the two singleton bases, Timer, LangSetting, UpdateFileInfo
 * and ServerError. Where a test changes static state, such as AnimEvent's flags, Common.TimeScale
 * or the screen resolution, it sets that state back in finally.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewComponentTests
{
    [Fact]
    public void TheLoginViewShowsItsVersionAndEndsTheLogoOnceLoadingIsOver()
    {
        Player.Start("login");
        GameObject login = null;
        // The login view appears only after some updates, so updates run until it exists.
        Assert.True(Player.StepUntil(() => (login = GameObject.Find("UI_Login(Clone)")) != null));
        Player.Step();
        Assert.Equal("1", login.transform.Find("Version").GetComponent<Text>().text);

        // The clips' events, as the background's and the logo's animations raise them.
        Animator back = login.transform.Find("Back").GetComponent<Animator>(), logo = login.transform.Find("Logo").GetComponent<Animator>();
        bool over = false;
        EventCallBack onOver = args => over = true;
        EventDispatcher.Instance.On("LogoAnimPlayOver", onOver);
        try
        {
            // Before loading is over, the background's event keeps it looping and leaves the
            // logo's exit flag off. Once IsLoadingOver is set, the same event moves the logo into
            // its exit state.
            back.GetComponent<AnimEvent>().PlayLoopEffect_LoginBack();
            Assert.True(back.GetCurrentAnimatorStateInfo(0).IsName("TX_Loading_xunhuan"));
            Assert.False(logo.GetBool("TX_Logo_xiaoshi"));
            AnimEvent.IsLoadingOver = true;
            back.GetComponent<AnimEvent>().PlayLoopEffect_LoginBack();
            Assert.True(logo.GetCurrentAnimatorStateInfo(0).IsName("TX_Logo_xiaoshi"));
            // The logo's end-of-clip event has to raise LogoAnimPlayOver and set the static flag
            // too.
            logo.GetComponent<AnimEvent>().PlayOverEffect_Logo_Callback();
            Assert.True(over && AnimEvent.IsLogoAnimPlayOver);
        }
        finally
        {
            EventDispatcher.Instance.Off("LogoAnimPlayOver", onOver);
            // The flags are static and would otherwise carry into later tests.
            AnimEvent.IsLoadingOver = AnimEvent.IsLogoAnimPlayOver = AnimEvent.IsBackgroundAnimPlayOver = false;
        }
    }

    [Fact]
    public void TheUIManagersViewCountsFramesFollowsTheMaskWithTheTopCameraAndFades()
    {
        Player.Start("launcher");
        Player.Step(20);
        UGuiManager ui = UGuiManager.Instance;
        Text fps = ui.transform.Find("UIRoot/FPS").GetComponent<Text>();
        // The pattern accepts three leading spaces and any rate from 30.00 to 39.99.
        Assert.Matches(@"^   FPS :3\d\.\d\d$", fps.text);
        Assert.Equal(Color.red, fps.color);

        Assert.False(ScreenMask.Instance.gameObject.activeSelf, "mask");
        // The top UI camera follows the mask: on with Show, off with Hide.
        Assert.False(ui.topUICamera.activeSelf);
        ScreenMask.Instance.Show();
        Assert.True(ui.topUICamera.activeSelf);
        ScreenMask.Instance.Hide();
        Assert.False(ui.topUICamera.activeSelf);

        Image mask = ui.transform.Find("UIRoot/SceneChange/Mask").GetComponent<Image>();
        int done = 0;
        // FadeIn shows the mask and, within 35 steps, reaches full alpha and calls back once.
        // FadeOut then calls back within 40 steps and hides the mask.
        SceneChangeAnimation.GetInst().FadeIn(() => done++);
        Assert.True(mask.gameObject.activeSelf);
        Player.Step(35);
        Assert.Equal(1, done);
        Assert.Equal(1f, mask.color.a);
        SceneChangeAnimation.GetInst().FadeOut(() => done++);
        Player.Step(40);
        Assert.Equal(2, done);
        Assert.False(mask.gameObject.activeSelf);
    }

    [Fact]
    public void TheRankScreenTurnsOnTheAnimCameraAndRunsTheExpBarToTheNewRank()
    {
        Player.Start("launcher");
        Player.Step();
        Assert.False(UGuiManager.Instance.AnimCamera.activeSelf);
        GameObject rank = UGuiManager.Instance.Open("Menu/UI_Rank_up");
        // Opening the rank-up screen is what turns the anim camera on.
        Assert.True(UGuiManager.Instance.AnimCamera.activeSelf);

        Transform bar = rank.transform.Find("ExpBar");
        // From 0.7 to 0.4: after 10 steps the fill is still between 0.7 and 1, so it rises rather
        // than dropping straight down. By step 40 it rests at 0.4. Rank index 1 ends with the name
        // "Silver" and the cup sprite "rank_2".
        ExpBarAnimMgr.Instance.SetExpBarInfo(bar.gameObject, bar.Find("RankName").gameObject, bar.Find("Cup").gameObject, 0.7f, 0.4f, 1, "Silver", 150);
        Player.Step(10);
        Assert.InRange(bar.GetComponent<Image>().fillAmount, 0.7f, 1f);
        Player.Step(30);
        Assert.Equal(0.4f, bar.GetComponent<Image>().fillAmount, 3);
        Assert.Equal("Silver", bar.Find("RankName").GetComponent<Text>().text);
        Assert.Equal("rank_2", bar.Find("Cup").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ANarrowScreenWidensTheBattleViewAndTheMapSortsItsStars()
    {
        // A 960 by 640 screen is narrower than the 1136 by 640 that finally restores.
        Screen.SetResolution(960, 640, true);
        try
        {
            using (var test = new TestServer())
            {
                test.Server.CreateAccount("abc", "111").GuideCount = 1;
                test.Server.Settings.CountdownSeconds = 10;   // the matching screen stays up while the test looks at it
                TestServer.LogIn();
                Transform map = GameObject.Find("Galaxy").transform.Find("Map");
                Assert.Equal(1, map.Find("SolarSystem/10020/Texture").GetComponent<MeshRenderer>().sortingOrder);
                Assert.Equal(1, map.Find("Aries/20010/Line").GetComponent<MeshRenderer>().sortingOrder);

                GameObject menu = Hand.Find("UI_MainMenu(Clone)");
                InputField name = menu.transform.Find("Name").GetComponent<InputField>();
                // Fills a name only when the account has none, so the Melee click starts from a
                // named player.
                if (PlayerModel.Player.Name == "") { name.text = "Nova"; name.onEndEdit.Invoke("Nova"); }
                Hand.Click(menu.transform.Find("Melee").gameObject);
                Assert.True(Hand.Live(() => Application.loadedLevelName == "main" && Camera.main.orthographicSize != 7.5f));
                // 7.5 × 1136 / 960 ≈ 8.875: the base size is widened by the ratio of the reference
                // width to this screen's.
                Assert.Equal(7.5f * 1136f / 960f, Camera.main.orthographicSize, 3);

                // The matching screen lights as many of its bar's lights as the player count it shows.
                GameObject match = null;
                Assert.True(Hand.Live(() => (match = GameObject.Find("UI_MatchPlayer(Clone)")) != null
                    && match.transform.Find("Time").GetComponent<Text>().text != ""));
                // Counts lit toggles including inactive ones; the Info text must show the same
                // number.
                int lit = match.GetComponentsInChildren<Toggle>(true).Count(t => t.isOn);
                Assert.Equal(match.transform.Find("Info").GetComponent<Text>().text, lit.ToString());
            }
        }
        finally { Screen.SetResolution(1136, 640, true); }
    }

    [Fact]
    public void TMProsBenchmarkLevelSpawnsItsLabels()
    {
        Player.Start("Benchmark03");
        Player.Step();
        var labels = (TMPro.TextMeshPro[])Object.FindObjectsOfType(typeof(TMPro.TextMeshPro));
        Assert.Equal(12, labels.Length);
        Assert.All(labels, l => Assert.Equal("@", l.text));
    }

    // The classes nothing in the game calls yet, called as a caller would.

    class Ticker : SingletonMono<Ticker>
    {
        public int made;
        /// <summary>
        /// Counted to show that the hook runs once, however many levels load.
        /// </summary>
        public override void CreateNewInstanceSuccessful() { made++; }
    }

    /// <summary>
    /// A plain class for SingletonObject, which needs no component.
    /// </summary>
    class Counter { public int n; }

    [Fact]
    public void SingletonsKeepOneInstanceAcrossLevels()
    {
        Player.Start("launcher");
        Ticker ticker = Ticker.Instance;
        // A nested type's name carries an "Outer+" prefix, so Split('+').Last() keeps
        // "Ticker(Singleton)".
        Assert.Equal("Ticker(Singleton)", ticker.gameObject.name.Split('+').Last());
        UnityEngine.SceneManagement.SceneManager.LoadScene("launcher");
        Assert.Same(ticker, Ticker.Instance);
        Assert.Equal(1, ticker.made);
        // After Destroy, the next access makes a new instance, which is destroyed at once.
        ticker.Destroy();
        Assert.NotSame(ticker, Ticker.Instance);
        Ticker.Instance.Destroy();

        // One placed in a level becomes the instance and stays.
        Ticker placed = new GameObject("placed").AddComponent<Ticker>();
        UnityEngine.SceneManagement.SceneManager.LoadScene("launcher");
        Assert.Same(placed, Ticker.Instance);
        Assert.Equal(1, placed.made);
        placed.Destroy();

        SingletonObject<Counter>.GetInst().n++;
        // Both calls reach the same Counter, so one increment reads back as 1.
        Assert.Equal(1, SingletonObject<Counter>.GetInst().n);
    }

    [Fact]
    public void TimerExpiresOnGameTimeAndTellsTheTimeLeft()
    {
        Player.Start("launcher");
        var timer = new Timer();
        timer.SetTimer(1f);
        Player.Step(15);
        Assert.False(timer.IsExpired(true));
        // Fifteen steps leave 0.5 of the 1 s. Fifteen more expire it, and an IsExpired(true) that
        // reports expiry leaves the next IsExpired(false) false.
        Assert.Equal(0.5f, timer.GetLeftTime(), 2);
        Player.Step(15);
        Assert.True(timer.IsExpired(true));
        Assert.False(timer.IsExpired(false));
        timer.ExpireNow();
        Assert.True(timer.IsExpired(false));
        timer.Release();
        Assert.False(timer.IsExpired(false));
        // With the uint overload, 15 steps are not enough and 31 are.
        timer.SetTimer(1u, null);
        Player.Step(15);
        Assert.False(timer.IsExpired(false));
        Player.Step(16);
        Assert.True(timer.IsExpired(false));

        timer.SetDateTimer(3725.5f);
        // 3725.5 s is 1 h 2 min 5.5 s, shown with no padding and the fraction dropped.
        Assert.Equal("1:2:5", timer.GetLeftRealTimeStr());
        Common.TimeScale = 2f;
        // At TimeScale 2, GetTimeForTime doubles 10 to 20 and GetTimeForDateTime halves it to 5.
        try { Assert.Equal(new[] { 20f, 5f }, new[] { Timer.GetTimeForTime(10f), Timer.GetTimeForDateTime(10f) }); }
        finally { Common.TimeScale = 1f; }
    }

    [Fact]
    public void LangSettingLoadsItsAssetAndFileAndErrorTextsReadTheirFormats()
    {
        Assert.Equal(new[] { "ChineseSimplified", "ChineseTraditional", "English" }, LangSetting.Instance.LangList.Select(l => l["language"]));
        Assert.Equal("English", LangSetting.Instance.LangList[2]["name"]);

        // An entry is a path, an md5 and a size separated by '|', with the size parsed as a float.
        var local = new UpdateFileInfo("Lua/Main.lua|9e107d9d|12.5");
        Assert.Equal(new object[] { "Lua/Main.lua", "9e107d9d", 12.5f }, new object[] { local.filePath, local.md5, local.fileSize });
        // equal compares the md5 alone. A different path and size with the same hash is equal; the
        // same path with another hash is not.
        Assert.True(local.equal(new UpdateFileInfo("Lua/Other.lua|9e107d9d|1")));
        Assert.False(local.equal(new UpdateFileInfo("Lua/Main.lua|e4d909c2|12.5")));

        Assert.Equal("无场景", ServerError.Instance.GetAttackError(3));
        // Codes with no text, 16 and -1 here, give an empty string rather than throwing.
        Assert.Equal("", ServerError.Instance.GetAttackError(16));
        Assert.Equal("", ServerError.Instance.GetAttackError(-1));
    }
}
