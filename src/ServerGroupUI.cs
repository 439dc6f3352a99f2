/*
 * Each of nine button handlers copies the first column of one row of Config.ServerList (rows 0 to
 * 8) into the login server address. It then hides this panel and starts a fresh login. The
 * handlers differ only in the row they read and the text they log.
 */
using UnityEngine;


public class ServerGroupUI : MonoBehaviour
{
    public RectTransform rectGroup;

    /// <summary>
    /// Each button overwrites the login address with its row of the server list and reconnects; nothing here
    /// saves the choice.
    /// </summary>
    public void serverBtn1Click ()
    {
        SampleDebuger.Log("serverBtn1Click");
        // Column 0 of a row is the address; UIServerCell shows column 1 as the server's name.
        ServerConfig.Instance.LoginServerIP = Config.ServerList[0, 0];   
        ReconnectServer ();
    }

    public void serverBtn2Click ()
    {
        SampleDebuger.Log("serverBtn2Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[1, 0];
        ReconnectServer();
    }

    public void serverBtn3Click ()
    {
        SampleDebuger.Log("serverBtn3Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[2, 0];
        ReconnectServer();
    }

    public void serverBtn4Click()
    {
        SampleDebuger.Log("serverBtn4Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[3, 0];
        ReconnectServer();
    }

    public void serverBtn5Click ()
    {
        SampleDebuger.Log("serverBtn5Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[4, 0];
        ReconnectServer();
    }

    public void serverBtn6Click ()
    {
        SampleDebuger.Log("serverBtn6Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[5, 0];
        ReconnectServer();
    }

    public void serverBtn7Click ()
    {
        SampleDebuger.Log("serverBtn7Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[6, 0];
        ReconnectServer();
    }

    public void serverBtn8Click()
    {
        SampleDebuger.Log("serverBtn8Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[7, 0];
        ReconnectServer();
    }

    public void serverBtn9Click()
    {
        SampleDebuger.Log("serverBtn9Click");
        ServerConfig.Instance.LoginServerIP = Config.ServerList[8, 0];           //201服务器
        ReconnectServer();
    }

    /// <summary>
    /// Every button handler sets LoginServerIP before calling this method. The panel is hidden
    /// first, and only then does StartLogin run.
    /// </summary>
    public void ReconnectServer ()
    {
        gameObject.SetActive(false);
        LoginManager.Instance.StartLogin();
    }
 }
