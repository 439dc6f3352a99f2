/*
 * Runs the client's login against the login server and drives a PlayMaker FSM on the same object.
 * Start waits for the notice loader, then StartLogin either asks the FSM for an SDK login when no
 * sign is stored, or reconnects and re-authenticates with the stored account id, time and sign.
 * Platform success events come in through the emitter. Mobile logins trade openid and token for a
 * sign, while Game Center and PC register an account and then log in as guest. AuthAccount always
 * advances the FSM. On a rejected enter it clears the sign and restarts, so the retry goes through
 * the SDK branch.
 */
using UnityEngine;
using Net;
using Protocol;

public class LoginManager : UIBase
{
	/// <summary>
	/// Set in Awake to the latest awoken instance; Instance is null before then.
	/// </summary>
	static LoginManager _instance;
	private PlayMakerFSM _fsm;

	private string _accountIP = null;
	private string _passWord = "111";
	/// <summary>
	/// Empty means no session: StartLogin uses it to pick the SDK login over re-authentication, and
	/// a rejected enter resets it to empty.
	/// </summary>
	private string _szSign = string.Empty;
	/// <summary>
	/// These default credentials are what LoginPCSuccess registers and logs in with unless
	/// SetLoginInfo or a Game Center login replaced them.
	/// </summary>
	private string _userName = "abc";
	/// <summary>
	/// Account id and time come from a login result and are sent back with the sign in AuthAccount.
	/// </summary>
	private ulong _accountId = 0;
	private uint _uiTime = 0;

	public static LoginManager Instance 
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
		_fsm = GetComponent<PlayMakerFSM>();
	}

	void Start()
	{
		// The notice is fetched first; the login starts once it is in, or has failed.
		NoticeLoader.Instance.Load(() => StartLogin());
	}
    private void OnEnable()
    {
        // Every handler registered here is removed in OnDisable under the same name, so a disabled
        // manager reacts to none of them.
        On("GiantSdk_Login_Success", LoginMobileSuccess);
        On("GameCenter_Login_Success", LoginGameCenterSuccess);
        On("PC_Login_Success", LoginPCSuccess);
        On("ResetLoginManager", StartLogin);
    }

    private void OnDisable()
    {
        Off("GiantSdk_Login_Success", LoginMobileSuccess);
        Off("GameCenter_Login_Success", LoginGameCenterSuccess);
        Off("PC_Login_Success", LoginPCSuccess);
        Off("ResetLoginManager", StartLogin);
    }

    #region Server
    // --------------------------- 登录服务器相关 ----------------------------
    public void StartLogin(params object[] args)
	{
       // A non-empty sign from an earlier login lets the client skip the SDK step.
       if (string.IsNullOrEmpty(_szSign))
		{
			_fsm.SendEvent("SDKLogin");
		}
		else
		{
            // ConnectLoginServer calls this only after a successful connect, since it handles
            // failures itself.
            ConnectLoginServer((ConnectResult ret) => 
			{
                // The mask's timeout callback shows the overtime dialog, whose button calls
                // StartLogin again; AuthAccount hides the mask on a successful enter.
                ScreenMask.Instance.Show(10, () => 
				{
                    OnConnectFailed(LanguageMgr.Instance.GetText("LoginManager_ConnectOvertime"));
                });

                AuthAccount();
            });
		}

        // GPS is requested on each StartLogin call, whichever branch ran; AuthAccount later reads
        // longitude and latitude from GPSData.
        GPSData.Instance.GetGPS();
    }

	/// <summary>
	/// Stores the given credentials, connects, then registers the account; RegisterAccount goes on
	/// to the guest login in every case.
	/// </summary>
	public void SetLoginInfo(string name, string pw)
	{
		_userName = name;
		_passWord = pw;

        ConnectLoginServer((ConnectResult ret) => 
		{
            ScreenMask.Instance.Show(10, () => 
			{
                OnConnectFailed(LanguageMgr.Instance.GetText("LoginManager_ConnectOvertime"));
            });

            RegisterAccount();
        });
	}

    // 连接登录服
    public void ConnectLoginServer(System.Action<ConnectResult> cb)
	{       
	    SampleDebuger.LogGreen("ConnectLoginServer " + ServerConfig.Instance.LoginServerIP);

		// Connects to the address and port from ServerConfig.
		NetClient.Instance.Connect(ServerConfig.Instance.LoginServerIP, ServerConfig.Instance.LoginServerPort, (ConnectResult ret) => 
		{  
			if (ret == ConnectResult.Success)
			{
				// The caller's callback runs before the server index is saved to PlayerPrefs under
				// "select".
				cb(ret);
                SampleDebuger.LogGreen("ConnectLoginServer Success");
                PlayerPrefs.SetInt("select",ClientConfig.ServerIndex);
			}
			else
			{
                SampleDebuger.LogError("Can't connect to login server");
                // On failure the mask is hidden and the caller's callback is never run.
                ScreenMask.Instance.Hide();

                OnConnectFailed(LanguageMgr.Instance.GetText("LoginManager_ConnectFailed"));
			}
		});
    }

    /// <summary>
    /// Shows a one-button dialog whose button calls StartLogin, so each failure path shown here
    /// leads back to the start of the login.
    /// </summary>
    private void OnConnectFailed(string content)
    {
        ConfirmBoxData data = new ConfirmBoxData();
        data.content = content;
        data.ensure = LanguageMgr.Instance.GetText("LoginManager_ReConnect");

        UGuiManager.Instance.ShowDialogOne(data, () =>
        {
            StartLogin();
        });
    }
	#endregion

	#region SDK
	public void LoginSDK()
	{
		ValteTecManager.Instance.Login();
	}

	/// <summary>
	/// Expects args[0] to be the openid and args[1] the token, both as strings.
	/// </summary>
	public void LoginMobileSuccess(params object[] args)
	{        
        ConnectLoginServer((ConnectResult ret) =>
        {
            if (ret != ConnectResult.Success) return;

            Debug.Log("ConnectLoginSDk");

		    C2LTelviNiaLogin msg = new C2LTelviNiaLogin();
		    msg.openid = args[0] as string;
		    msg.token = args[1] as string;
            msg.uiServerId = 2;

		    NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_TELVINIA_LOGIN, msg,
			    MsgEnum.LOGIN_ACK_CLIENT_GUEST_TELVINIA_RESULT, (ReceiveMessage res) =>
			    {
				    L2CTelviNiaLoginResult result = res.Read<L2CTelviNiaLoginResult>();
				    SampleDebuger.LogGreen("ConnectLoginSDk Finished");
				    // Only a succeeded result stores the account id, sign and time and goes on to
				    // AuthAccount; any other result shows the login-failed dialog.
				    if (result.uiResult == (ushort)EnumLoginResult.EnumLoginResult_Succeed)
				    {
					    _accountId = result.uiAccountId;
					    _szSign = result.szSign;
					    _uiTime = result.uiTime;
					    ClientConfig.AccountID = _accountId;
					    AuthAccount();
				    }
				    else
				    {
					    OnConnectFailed(LanguageMgr.Instance.GetText("LoginManager_LoginFailed"));
				    }
			    });
        });
    }

    /// <summary>
    /// args[0] and args[1] become the user name and password, and the rest follows the same path as
    /// the PC login.
    /// </summary>
    public void LoginGameCenterSuccess(params object[] args)
    {
        _userName = args[0] as string;
        _passWord = args[1] as string;
        SetLoginInfo(_userName, _passWord);
    }

    /// <summary>
    /// The desktop has no SDK account: the guest login goes on with this manager's own name and password.
    /// </summary>
    public void LoginPCSuccess(params object[] args)
    {
        SetLoginInfo(_userName, _passWord);
    }
    #endregion

    public void RegisterAccount()
	{
		SampleDebuger.Log("RegisterAccount");
		C2LAccountCreate msg = new C2LAccountCreate();
		msg.szName = _userName;
		msg.szPassword = _passWord;
		// The create result is only logged; the guest login follows for any uiResult.
		NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_CREATE_ACCOUNT, msg, MsgEnum.LOGIN_ACK_CLIENT_CREATE_ACCOUNT, (ReceiveMessage res) =>
		{
			L2CAccountCreateResult result = res.Read<L2CAccountCreateResult>();
			
			SampleDebuger.Log("RegisterAccount result " + result.uiResult);
			LoginWithGuest();
		});
	}

	public void LoginWithGuest()
	{
        // Five units of ScreenMask timeout here, against ten in StartLogin; on timeout the
        // dialog's button restarts the login.
        ScreenMask.Instance.Show(5, () => 
        {
            ConfirmBoxData data = new ConfirmBoxData();
            data.content = LanguageMgr.Instance.GetText("LoginManager_ConnectOvertime");
            data.ensure = LanguageMgr.Instance.GetText("LoginManager_ReConnect1");

            UGuiManager.Instance.ShowDialogOne(data, () =>
            {
                StartLogin();
            });
        });

		C2LGuestLogin msg = new C2LGuestLogin();
		// Name and password are trimmed for the guest login, but RegisterAccount sends them
		// untrimmed.
		msg.szName = _userName.Trim();
		msg.szPassword = _passWord.Trim();

		NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_GUEST_LOGIN, msg, MsgEnum.LOGIN_ACK_CLIENT_GUEST_LOGIN_RESULT, (ReceiveMessage res) =>
		{
			L2CGuestLoginResult result = res.Read<L2CGuestLoginResult>();
			// The result is stored without checking uiResult; AuthAccount's enter request decides
			// whether it was good.
			_accountId = result.uiAccountId;
			_szSign = result.szSign;
			_uiTime = result.uiTime;
			ClientConfig.AccountID = _accountId;

			SampleDebuger.LogGreen("LoginWithPC Finished result: " + result.uiResult);
			AuthAccount();
		});
	}
	
	public void AuthAccount()
	{
		C2LRequestEnter msg = new C2LRequestEnter();
        msg.uiAccountId = _accountId;
        msg.uiTime = _uiTime;
        msg.szSign = _szSign;

        msg.fLongitude = GPSData.Instance.GetLongitude();
        msg.fLatitude = GPSData.Instance.GetLatitude();

		NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_ENTER, msg, MsgEnum.LOGIN_ACK_CLIENT_ENTER_RESULT, (ReceiveMessage res) =>
		{
			L2CAckEnterResult result = res.Read<L2CAckEnterResult>();

			// The FSM gets "next" before the result is checked, so it advances on a failed enter
			// too.
			Next();
			if (result.uiResult == (ushort)EnumLoginResult.EnumLoginResult_Succeed)
			{
                ScreenMask.Instance.Hide();
			}
			else
			{
                // Clearing the sign makes the following StartLogin take the SDK branch instead of
                // retrying the same sign.
                _szSign = string.Empty;
				StartLogin();
			}
		});
	}

	public void Next()
	{
		_fsm.SendEvent("next");
	}
    #region IM
    // --------------------------- 登录IM相关 ----------------------------
    // 2015.7.24 临时方案
    public void ConnectToIM()
    {
        string _IMServerIP = ServerConfig.Instance.IMServerIP;

        NetClient.Instance.ConnectToIM(_IMServerIP, ServerConfig.Instance.IMServerPort, (ConnectResult ret) =>
        {
            if (ret == ConnectResult.Success)
            {
                LoginToIM();
            }
            else
            {
                Debug.LogError("ConnectToIMFailed===>> _IMServerIP:" + _IMServerIP);
            }
        });
    }

    public void LoginToIM()
    {
        float _latitude = 0.0f;//纬度    
        float _longitude = 0.0f;//经度
        string Address = string.Empty;

        _latitude = GPSData.Instance.GetLatitude();
        _longitude = GPSData.Instance.GetLongitude();
        Address = GPSData.Instance.GetAddressJson();

        // The Lua function receives latitude, longitude and the address JSON, in that order.
        LuaManager.Instance.CallFunction("PlayerRelationMgr.RequestEnterRelation", _latitude, _longitude, Address);
    }
    #endregion

    public string GetSign()
    {
        return _szSign;
    }

    public uint GetTime()
    {
        return _uiTime;
    }

    /// <summary>
    /// Closes both the login and the IM connections when the manager is destroyed.
    /// </summary>
    void OnDestroy()
    {
        NetClient.Instance.Disconnect();
        NetClient.Instance.DiconnectIM();
    }
}
