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
            Assert.Equal(account.Id, ClientConfig.AccountID);
            // The avatar info reached the profile through Lua.
            Assert.Equal(account.Id, PlayerModel.Player.PlayerID);
            Assert.Equal(account.Level, PlayerModel.Player.LV);
            Assert.Equal(account.Sign, LoginData.Instance.GetSign());
            Assert.Equal(test.Server.NoticeEn.Title, Globals.title);
        }
    }

    [Fact]
    public void AWrongSignRestartsTheLogin()
    {
        using (var test = new TestServer())
        {
            TestServer.LogIn();
            string stale = LoginData.Instance.GetSign();
            test.Server.MakeSignStale("abc");
            EventDispatcher.Instance.Emit("ResetLoginManager");
            Assert.True(Hand.Live(() => LoginData.Instance.GetSign() == ""));
            Assert.True(Hand.Live(() => LoginData.Instance.GetSign() != "" && test.Server.GetAccount("abc").Entered));
            Assert.NotEqual(stale, LoginData.Instance.GetSign());
            Assert.Equal(test.Server.GetAccount("abc").Sign, LoginData.Instance.GetSign());
        }
    }

    [Fact]
    public void AServerDownGivesTheReconnectDialogAndItsButtonTriesAgain()
    {
        int port = TestServer.FreePort();
        ServerConfig.Instance.LoginServerPort = port;
        ServerConfig.Instance.NoticeUrl = "http://127.0.0.1:" + port + "/notice";
        Net.NetClient.Instance.Disconnect();
        Player.Start("login");
        GameObject dialog = null;
        Assert.True(Hand.Live(() => (dialog = UGuiManager.Instance._dialogOne.gameObject).activeSelf));
        Assert.Equal(LanguageMgr.Instance.GetText("LoginManager_ConnectFailed"), dialog.transform.Find("Content").GetComponent<Text>().text);

        using (var test = new TestServer(port))
        {
            Hand.Click(dialog.transform.Find("Ensure").gameObject);
            Assert.True(Hand.Live(() => GameObject.Find("UI_MainMenu(Clone)") != null));
            Assert.True(test.Server.GetAccount("abc").Entered);
        }
    }
}
