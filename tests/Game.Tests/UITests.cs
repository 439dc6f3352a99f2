/*
 * Checks the shared UI machinery one piece at a time: the settings panel, the two-button dialog,
 * the screen mask's timeout, the UI manager's singleton, event trigger listeners, the battle rank
 * totals, off-screen arrows and floating text. Start loads a level, the launcher by default, and
 * runs one update before the test acts. The arrow tests go through StartWithArrows, which also
 * adds a main camera and clears UIArrowMgr's static instance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UITests
{
    // The launcher alone: no login runs beside the test and uses the shared dialogs or the mask.
    static void Start(string level = "launcher")
    {
        Player.Start(level);
        Player.Step();
    }

    [Fact]
    public void SettingsPanelSavesChangesAndTellsListeners()
    {
        Start("login");
        ClientConfig.IsSoundOn = true;
        ClientConfig.ScreenInertia = 0.5f;
        // Known values are saved first, so the panel opens from them: an inertia of 0.5 shows as
        // "50".
        ClientConfig.Save();
        int changed = 0;
        EventCallBack onChanged = args => changed++;
        EventDispatcher.Instance.On("GameSettingChanged", onChanged);
        try
        {
            Hand.Click(Hand.Find("Settings"));
            GameObject panel = Hand.Find("UI_GameSetting(Clone)");
            Assert.Same(UGuiManager.Instance.rootNode.transform, panel.transform.parent);
            Assert.Equal("50", panel.transform.Find("Inertia/Value").GetComponent<Text>().text);

            // Setting the slider's value raises its change listeners as a drag would, so the label
            // follows at once: 0.8 shows as "80".
            panel.transform.Find("Inertia").GetComponent<Slider>().value = 0.8f;
            Hand.Click(panel.transform.Find("Sound").gameObject);
            Assert.Equal("80", panel.transform.Find("Inertia/Value").GetComponent<Text>().text);
            // Changes are held until Close: after the slider move and the Sound click, still
            // nobody has been told.
            Assert.Equal(0, changed);
            Hand.Click(panel.transform.Find("Close").gameObject);

            Assert.False(panel.activeSelf);
            Assert.Equal(1, changed);
            // The next start is expected to load the saved inertia and sound values, which shows
            // that Close stored both changes.
            Assert.Equal(0.8f, Harness.NextStart("ClientConfig", "ScreenInertia"));
            Assert.Equal(false, Harness.NextStart("ClientConfig", "IsSoundOn"));

            // Opened again and closed with no change: nothing is saved and nobody is told.
            ClientConfig.IsMusicOn = !ClientConfig.IsMusicOn;
            Hand.Click(Hand.Find("Settings"));
            Hand.Click(panel.transform.Find("Close").gameObject);
            Assert.Equal(1, changed);
            Assert.Equal(!ClientConfig.IsMusicOn, Harness.NextStart("ClientConfig", "IsMusicOn"));
        }
        finally { EventDispatcher.Instance.Off("GameSettingChanged", onChanged); }
    }

    [Fact]
    public void TwoButtonDialogRunsTheActionOfEachButton()
    {
        Start();
        var ran = new List<string>();
        var data = new ConfirmBoxData { content = "Leave?" };
        UGuiManager.Instance.ShowDialogTwo(data, () => ran.Add("ensure"), () => ran.Add("cancel"));
        // The same dialog object serves both calls; each ShowDialogTwo brings its own pair of
        // actions.
        GameObject dialog = UGuiManager.Instance._dialogTwo.gameObject;
        Assert.True(dialog.activeSelf);
        Assert.Equal("Leave?", dialog.transform.Find("Content").GetComponent<Text>().text);
        // The data sets only the content, so the "Cancel" label does not come from it.
        Assert.Equal("Cancel", dialog.transform.Find("Cancel/Text").GetComponent<Text>().text);
        Hand.Click(dialog.transform.Find("Ensure").gameObject);
        Assert.False(dialog.activeSelf);

        UGuiManager.Instance.ShowDialogTwo(data, () => ran.Add("ensure"), () => ran.Add("cancel"));
        Hand.Click(dialog.transform.Find("Cancel").gameObject);
        // Each button ran its own action once, in the order the buttons were clicked.
        Assert.Equal(new[] { "ensure", "cancel" }, ran);
        Assert.False(dialog.activeSelf);
    }

    [Fact]
    public void ScreenMaskTimeoutRunsItsCallbackUnlessHiddenFirst()
    {
        Start();
        int timeouts = 0;
        // A 2 s timeout is 60 steps. After 70 steps it has fired once and the mask is hidden.
        ScreenMask.Instance.Show(2, () => timeouts++);
        Assert.True(ScreenMask.Instance.gameObject.activeSelf);
        Player.Step(70);
        Assert.Equal(1, timeouts);
        Assert.False(ScreenMask.Instance.gameObject.activeSelf);

        ScreenMask.Instance.Show(2, () => timeouts++);
        // Hidden 30 steps in, then stepped 40 more, past the 60-step mark. The count stays 1, so
        // Hide dropped the pending timeout.
        Player.Step(30);
        ScreenMask.Instance.Hide();
        Player.Step(40);
        Assert.Equal(1, timeouts);
        Assert.False(ScreenMask.Instance.gameObject.activeSelf);

        // A later timed Show drops the earlier one's timeout: only its own fires, 2 s after it.
        ScreenMask.Instance.Show(2, () => timeouts += 10);
        Player.Step(30);
        ScreenMask.Instance.Show(2, () => timeouts += 100);
        // First Show at step 0, second at step 30. At step 70 the first's 60 steps are past but
        // not the second's 90, so the count is still 1. At step 100 the second has added 100
        // (total 101), and the first's 10 never came.
        Player.Step(40);
        Assert.Equal(1, timeouts);
        Assert.True(ScreenMask.Instance.gameObject.activeSelf);
        Player.Step(30);
        Assert.Equal(101, timeouts);
    }

    [Fact]
    public void ASecondInitializeKeepsTheManagerThatIsThere()
    {
        Start();
        UGuiManager first = UGuiManager.Instance;
        // Called again while a manager exists; after one update the instance must still be the
        // same object.
        UGuiManager.Initialize();
        Player.Step();
        Assert.Same(first, UGuiManager.Instance);
    }

    [Fact]
    public void ASelectEventReportsTheControlSelected()
    {
        Start();
        bool selected = false;
        GameObject control = new GameObject("Control");
        // onSelect receives the object and a state flag, and a select event must pass true.
        EventTriggerListener_Definy.Get(control).onSelect = (go, state) => selected = state;
        ExecuteEvents.Execute(control, new BaseEventData(null), ExecuteEvents.selectHandler);
        Assert.True(selected);
    }

    [Fact]
    public void TheRankCountsTheCellsOfPlayersPastTheTenthRowInTheTeamTotals()
    {
        Start();
        // Cleared first, so the totals count only the twelve players added here.
        EntityManager.Instance.ClearAllData();
        PlayerModel.Player = new PlayerModel { PlayerID = 11 };
        // Ids 11 to 22 make twelve players, each with one sphere of power 5. Id 11 is the local
        // player.
        for (uint id = 11; id <= 22; id++)
        {
            PlayerModel p = id == 11 ? PlayerModel.Player : new PlayerModel { PlayerID = id };
            p.AddSphere(new SphereModel { id = id, CurPower = 5 });
            EntityManager.Instance.AddPlayer(p);
        }
        UGuiManager.Instance.Open("Battle/UI_BattleMain");
        EventDispatcher.Instance.Emit("UI_UpdateMainRank");
        // Twelve spheres at 5 each make 60, so players past the tenth row of the rank have to be
        // in the team totals.
        Assert.Equal(60, EntityManager.Instance.TotalScore_Team1 + EntityManager.Instance.TotalScore_Team2);
    }

    // A battle's arrows point at attacked cells off the screen; they are pooled under the UI root.
    static void StartWithArrows()
    {
        Start();
        // Tagged MainCamera, so Camera.main finds it.
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // What a new process would start with: an empty pool (the last start's arrows went with it).
        typeof(UIArrowMgr).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }

    [Fact]
    public void AnArrowHidesWhileItsTargetIsOnTheScreenAndComesBackWhenItLeaves()
    {
        StartWithArrows();
        GameObject target = new GameObject("Target");
        // At depth 10, x = 100 lies well off to the side of the view and x = 0 is at its centre.
        // The first shows the arrow; the second hides it.
        target.transform.position = new Vector3(100, 0, 10);
        // The open and close event names carry the id, and the close event is sent that id as a
        // uint.
        UIArrow.Create("open_7", "close_7", 7);
        EventDispatcher.Instance.Emit("open_7", target);
        Image arrow = UGuiManager.Instance.rootNode.GetComponentsInChildren<UIArrow>().Single().GetComponent<Image>();
        Assert.True(arrow.isActiveAndEnabled);

        EventDispatcher.Instance.Emit("Arrow_Move", true);
        target.transform.position = new Vector3(0, 0, 10);
        Player.Step();
        Assert.False(arrow.isActiveAndEnabled);
        target.transform.position = new Vector3(100, 0, 10);
        Player.Step();
        Assert.True(arrow.isActiveAndEnabled);
        EventDispatcher.Instance.Emit("close_7", 7u);
        // Closing is expected to deactivate the arrow's object.
        Assert.False(arrow.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowsClosedAllTogetherAreReusedNextTime()
    {
        StartWithArrows();
        UIArrow.Create("open_1", "close_1", 1);
        UIArrowMgr.Instance.CloseAllArrow();
        UIArrow.Create("open_2", "close_2", 2);
        // Counting inactive children too, there is one arrow, so the second Create reused the one
        // CloseAllArrow put away.
        Assert.Single(UGuiManager.Instance.rootNode.GetComponentsInChildren<UIArrow>(true));
    }

    [Fact]
    public void FloatingTextRisesUnderTheRootAndGoes()
    {
        Start();
        FloatTextMgr.Instance.NewText("Shared.", 20, Color.green);
        Transform root = UGuiManager.Instance.rootNode.transform;
        // NewText puts its box last under the UI root, which is where it is looked for.
        Transform box = root.GetChild(root.childCount - 1);
        Assert.Equal("Shared.", box.GetComponentInChildren<Text>().text);
        Player.Step(30);
        // Thirty steps in, the box has risen but is still short of 200.
        Assert.InRange(box.localPosition.y, 1f, 199f);
        Player.Step(30);
        // Sixty steps in, the box is destroyed, and Unity's == reports a destroyed object as equal
        // to null.
        Assert.True(box == null);
    }
}
