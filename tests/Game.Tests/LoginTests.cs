/*
 * Runs the login flow against a local game server and checks what the client and the server end up
 * holding. Most tests start the program through TestServer.LogIn, or call Player.Start after
 * disconnecting the network client, and then step frames with Hand.Live until the expected server
 * state or dialog appears. Settings such as the notice URL and the login port are written into
 * ServerConfig.Instance, so they have to be set before Player.Start for the login to use them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests
{
    [Fact]
    public void LoginFromTheProgramsStart()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            GameServer.Account account = test.Server.GetAccount("abc");
            Assert.NotNull(account);
            Assert.True(account.Entered);
            Assert.Equal("MainMenu", Object.FindObjectOfType<PlayMakerFSM>().ActiveStateName);
            // ClientConfig.AccountID gets the server account's Id, the same value the profile's
            // PlayerID is checked against below.
            Assert.Equal(account.Id, ClientConfig.AccountID);
            // The avatar info reached the profile through Lua.
            Assert.Equal(account.Id, PlayerModel.Player.PlayerID);
            Assert.Equal(account.Level, PlayerModel.Player.LV);
            Assert.Equal(account.Sign, LoginData.Instance.GetSign());
            // The English notice's title is expected here, while the zh-CN case below gets
            // NoticeCn.
            Assert.Equal(test.Server.NoticeEn.Title, Globals.title);
            // Location is off on this desktop: the service is not started.
            Assert.Equal(LocationServiceStatus.Stopped, Input.location.status);
        }
    }

    [Fact]
    public void ANoticeThatIsNoJsonStillLetsTheLoginGoOn()
    {
        using (var test = new TestServer())
        {
            // The notice URL is pointed through a file URI at a local HTML error page, so the
            // notice download returns text that does not parse as JSON.
            string page = System.IO.Path.Combine(Application.persistentDataPath, "notice.html");
            System.IO.File.WriteAllText(page, "<html><body>502 Bad Gateway</body></html>");
            ServerConfig.Instance.NoticeUrl = new System.Uri(page).AbsoluteUri;
            // As in TestServer.LogIn, the client is disconnected before the start, so the login
            // begins with no open connection.
            Net.NetClient.Instance.Disconnect();
            Player.Start("login");
            // At once, not after the heartbeat gives up on the connection.
            Assert.True(Hand.Live(() => test.Server.GetAccount("abc") != null, 10f));
        }
    }

    [Fact]
    public void AChineseDeviceGetsTheChineseNotice()
    {
        using (var test = new TestServer())
        {
            test.Server.NoticeCn = new GameServer.NoticeInfo { Id = "cn", Title = "公告", Content = "欢迎。", Repeat = 1 };
            bool loaded = false;
            var culture = System.Globalization.CultureInfo.CurrentUICulture;
            // The culture is switched only around the Load call and restored in finally, so the
            // test relies on Load choosing the notice by culture during the call, before the
            // download completes.
            System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            try { new GameObject("Notice").AddComponent<NoticeLoader>().Load(() => loaded = true); }
            finally { System.Globalization.CultureInfo.CurrentUICulture = culture; }
            // Load's callback sets loaded, and Hand.Live steps frames until it is set or 30
            // seconds pass.
            Assert.True(Hand.Live(() => loaded));
            Assert.Equal("公告", Globals.title);
        }
    }

    [Fact]
    public void ARefusedSdkLoginGivesTheRetryDialog()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            // The SDK's account with no token: the login server refuses it.
            EventDispatcher.Instance.Emit("GiantSdk_Login_Success", "sdk-user", "");
            GameObject dialog = null;
            // Assigning inside the condition keeps the dialog for the text check. The same
            // _dialogOne is used for the connect failure below and is told apart there only by its
            // Content text.
            Assert.True(Hand.Live(() => (dialog = UGuiManager.Instance._dialogOne.gameObject).activeSelf));
            Assert.Equal(LanguageMgr.Instance.GetText("LoginManager_LoginFailed"), dialog.transform.Find("Content").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void AWrongSignRestartsTheLogin()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            string stale = LoginData.Instance.GetSign();
            // With the sign made stale on the server, ResetLoginManager clears the local sign, and
            // the login then runs again without help until it holds the server's new sign.
            test.Server.MakeSignStale("abc");
            EventDispatcher.Instance.Emit("ResetLoginManager");
            // The sign passes through empty on its way to the new value, so these two waits must
            // run in this order: the first catches the clear and the second the fresh login.
            Assert.True(Hand.Live(() => LoginData.Instance.GetSign() == ""));
            Assert.True(Hand.Live(() => LoginData.Instance.GetSign() != "" && test.Server.GetAccount("abc").Entered));
            Assert.NotEqual(stale, LoginData.Instance.GetSign());
            Assert.Equal(test.Server.GetAccount("abc").Sign, LoginData.Instance.GetSign());
        }
    }

    [Fact]
    public void AServerDownGivesTheReconnectDialogAndItsButtonTriesAgain()
    {
        // Nothing listens on the free port, so both the login connection and the notice request
        // fail and the connect-failed dialog comes up.
        int port = TestServer.FreePort();
        ServerConfig.Instance.LoginServerPort = port;
        ServerConfig.Instance.NoticeUrl = "http://127.0.0.1:" + port + "/notice";
        Net.NetClient.Instance.Disconnect();
        Player.Start("login");
        GameObject dialog = null;
        Assert.True(Hand.Live(() => (dialog = UGuiManager.Instance._dialogOne.gameObject).activeSelf));
        Assert.Equal(LanguageMgr.Instance.GetText("LoginManager_ConnectFailed"), dialog.transform.Find("Content").GetComponent<Text>().text);

        // The server then starts on that same port, so the Ensure button retries against an
        // address that now answers.
        using (var test = new TestServer(port))
        {
            Hand.Click(dialog.transform.Find("Ensure").gameObject);
            Assert.True(Hand.Live(() => GameObject.Find("UI_MainMenu(Clone)") != null));
            Assert.True(test.Server.GetAccount("abc").Entered);
        }
    }
}
