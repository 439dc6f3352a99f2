/*
 * Drives the main menu of a logged-in client against a TestServer, some tests after setting up
 * accounts on the server first. Each test acts on the menu's controls and then checks both the
 * client's state and the server's records. Menu, EnterName and LastFloatingText share the lookup
 * of the menu's clone and of the floating text boxes under the UI root. The last floating box is
 * read as the feedback of the step just taken. Steps that need a server reply are asserted through
 * Hand.Live, while checks that follow from a purely local action are asserted at once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The menu prefab's instance keeps Unity's "(Clone)" suffix, so the lookup uses the full name.
    /// </summary>
    static GameObject Menu() { return Hand.Find("UI_MainMenu(Clone)"); }

    /// <summary>
    /// Takes the last FloatTextBox in hierarchy order, which is the newest message when several are
    /// on screen. With none showing it returns null, so a comparison with an expected text fails
    /// instead of throwing.
    /// </summary>
    static string LastFloatingText()
    {
        Transform root = UGuiManager.Instance.rootNode.transform;
        FloatTextBox box = root.GetComponentsInChildren<FloatTextBox>().LastOrDefault();
        return box != null ? box.content.text : null;
    }

    /// <summary>
    /// Setting text alone does not raise onEndEdit, so the event is invoked by hand with the same
    /// value, as a confirmed entry would.
    /// </summary>
    static void EnterName(string name)
    {
        InputField input = Menu().transform.Find("Name").GetComponent<InputField>();
        input.text = name;
        input.onEndEdit.Invoke(name);
    }

    [Fact]
    public void NamesAreCheckedAndAFreeOneIsKept()
    {
        using (var test = new TestServer())
        {
            // A second account already holds "Taken", which gives the duplicate check something to
            // hit.
            test.Server.CreateAccount("other", "pw").Nickname = "Taken";
            test.Server.CreateAccount("abc", "111").Nickname = "Ann";
            // LogIn takes no credentials; the "Ann" check shows that it lands on the "abc"
            // account.
            TestServer.LogIn();
            Assert.Equal("Ann", PlayerModel.Player.Name);

            // The empty name and the 15-character name are refused with no round trip, so their
            // messages are checked at once. The taken name needs the server's answer, so it is
            // waited for.
            EnterName("");
            Assert.Equal(LanguageMgr.Instance.GetText("UIMainMenu_NameNull"), LastFloatingText());
            EnterName("abcdefghijklmno");
            Assert.Equal(LanguageMgr.Instance.GetText("UIMainMenu_NameLength"), LastFloatingText());
            EnterName("Taken");
            Assert.True(Hand.Live(() => LastFloatingText() == LanguageMgr.Instance.GetText("UIMainMenu_NameOccupied")));

            // A free name has to reach three places: the server's account, the saved "nickName"
            // preference and the in-memory player.
            EnterName("Nova");
            Assert.True(Hand.Live(() => test.Server.GetAccount("abc").Nickname == "Nova"));
            Assert.True(Hand.Live(() => PlayerPrefs.GetString("nickName") == "Nova"));
            Assert.True(Hand.Live(() => PlayerModel.Player.Name == "Nova"));
        }
    }

    [Fact]
    public void MeleeStartsAMatchForAPlayerPastTheGuide()
    {
        using (var test = new TestServer())
        {
            // GuideCount 1 on the server arrives as GuideID 1 on the player. In
            // ANewPlayersMeleeGoesToTheGuide it stays 0, and that player is sent to the guide
            // instead.
            test.Server.CreateAccount("abc", "111").GuideCount = 1;
            test.Server.Settings.CountdownSeconds = 10;   // the matching screen stays up while the test looks at it
            TestServer.LogIn();
            Assert.Equal(1u, PlayerModel.Player.GuideID);
            // Keeps a name the account already has and fills only an empty one, so the Melee click
            // starts from a named player.
            EnterName(PlayerModel.Player.Name == "" ? "Nova" : PlayerModel.Player.Name);
            Hand.Click(Menu().transform.Find("Melee").gameObject);

            Assert.True(Hand.Live(() => Application.loadedLevelName == "main"));
            // The server's room counts as joined once any of its seats reports Entered.
            Assert.True(Hand.Live(() => test.Server.CurrentRoom != null && test.Server.CurrentRoom.Seats.Any(s => s.Entered)));
            GameObject match = null;
            // Also waits for the countdown text to be non-empty, because int.Parse below needs a
            // number.
            Assert.True(Hand.Live(() => (match = GameObject.Find("UI_MatchPlayer(Clone)")) != null
                && match.transform.Find("Time").GetComponent<Text>().text != ""));
            // One second of the countdown takes one off the shown seconds, however many updates came.
            Text time = match.transform.Find("Time").GetComponent<Text>();
            int shown = int.Parse(time.text);
            // Going by TimerExpiresOnGameTimeAndTellsTheTimeLeft, where 15 steps are half a
            // second, 31 steps are just over one second. A shown 9 must therefore read 8, not 7.
            Player.Step(31);
            Assert.Equal(shown - 1, int.Parse(time.text));

            // The room connection lost in level main goes back to login.
            test.Server.Stop();
            Assert.True(Hand.Live(() => Application.loadedLevelName == "login"));
        }
    }

    [Fact]
    public void ANameEditEndedByTheMeleeButtonKeepsTheNameAndAsksForOneRoom()
    {
        using (var test = new TestServer())
        {
            test.Server.CreateAccount("abc", "111").GuideCount = 1;
            test.Server.Settings.CountdownSeconds = 10;
            TestServer.LogIn();
            // Counts "Request_Room" events to show that the edit's end and the click together ask
            // for a room once, not twice.
            int requests = 0;
            EventCallBack onRequest = args => requests++;
            EventDispatcher.Instance.On("Request_Room", onRequest);
            try
            {
                // The click follows the edit without waiting for the server, so the name save and
                // the room request overlap. Both must still land.
                EnterName("Nova");
                Hand.Click(Menu().transform.Find("Melee").gameObject);
                Assert.True(Hand.Live(() => GameObject.Find("UI_MatchPlayer(Clone)") != null));
                Assert.Equal("Nova", test.Server.GetAccount("abc").Nickname);
                Assert.Equal(1, requests);
            }
            finally { EventDispatcher.Instance.Off("Request_Room", onRequest); }
        }
    }

    [Fact]
    public void ANewPlayersMeleeGoesToTheGuide()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            // No account is set up here, so the player starts at GuideID 0 and Melee loads the
            // guide level instead of main.
            Assert.Equal(0u, PlayerModel.Player.GuideID);
            Hand.Click(Menu().transform.Find("Melee").gameObject);
            Assert.True(Hand.Live(() => Application.loadedLevelName == "guide"));
        }
    }

    [Fact]
    public void ProfileChangesFromTheServerReachThePlayer()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            GameServer.Account account = test.Server.GetAccount("abc");
            // Each push changes one field, chosen by its update type. Both fields are checked in
            // one condition, so the wait ends only when both pushes have been applied.
            test.Server.PushAvatarUpdate(account, Protocol.EnumUpdateAvatarType.UpdateAvatarType_Level, 7);
            test.Server.PushAvatarUpdate(account, Protocol.EnumUpdateAvatarType.UpdateAvatarType_GuideCount, 2);
            Assert.True(Hand.Live(() => PlayerModel.Player.LV == 7 && PlayerModel.Player.GuideID == 2));
        }
    }
}
