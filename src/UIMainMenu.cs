/*
 * Main menu for choosing a nickname and a battle mode. Start fills the input with the nickname
 * saved in PlayerPrefs, or with a random name from Lua if none is saved. Ending an edit emits
 * CreateName, which marks a rename and submits the name without entering a room. The mode buttons
 * clear that mark and go through OnStartGame. If the input equals PlayerModel.Player.Name,
 * OnStartGame emits Request_Room at once. Otherwise it checks the name, asks the login server to
 * set it, and requests a room only after success.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using Protocol;
using Net;

public class UIMainMenu : UIBase
{
    public InputField _input;  //玩家起名
    private string _nickName;
    /// <summary>
    /// True after an edit ends and false again after a mode button or OnDisable. It decides whether
    /// an accepted name leads on to Request_Room.
    /// </summary>
    bool _isReName = false;

    void Start()

    {
        SceneMgr.Instance.RegisteMessages();
        SoundMsg.Instance.RegisteMessages();
        _nickName = PlayerPrefs.GetString("nickName"); //缓存取出
        if (string.IsNullOrEmpty(_nickName))
        {
            var random = LuaManager.Instance.CallFunction("RandomNameMgr.GetRandomName")[0] as string;
            _input.text = random;
        }
        else
        {
            _input.text = _nickName;
        }

        // The listener is added once, in Start. It reaches ReName only while the menu is enabled,
        // because CreateName is subscribed in OnEnable.
        _input.onEndEdit.AddListener(str => Emit("CreateName", str));

    }
    void OnEnable()
    {
        // Guide mode starts as EndlessMode and normal play as GoldMode; selectMelee and selectVs
        // overwrite this choice.
        GameMgr.Instance.currentMode = (GameMgr.Instance.IsGuide ? BattleType.EndlessMode : BattleType.GoldMode);
        On("CreateName", ReName);
    }

    void ReName(params object[] args)
    {
        _isReName = true;
        OnReName();
    }
    void OnReName()
    {
        if (PlayerModel.Player.Name == _input.text)                                    //如果输入框的昵称和缓存的昵称一样
        {
            // Ending an edit without changing the name does nothing.
            if (_isReName) return;
            EventDispatcher.Instance.Emit("Request_Room");
        }
        else
        {
            CreateName();
        }

    }

    public void OnStartGame()
    {
        if (PlayerModel.Player.Name == _input.text)                                    //如果输入框的昵称和缓存的昵称一样
        {
            EventDispatcher.Instance.Emit("Request_Room");
        }
        else
        {
            CreateName();
        }

    }
   

    private void CreateName()
    {
        _nickName = _input.text;

        if (_nickName == null || _nickName == string.Empty)
        {
            Debug.LogError("昵称不能为空");
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIMainMenu_NameNull"), 20, Color.red);
            return;
        }

        // A character outside 0x00 to 0xFF counts as 2 and any other as 1. For example, "ab" gives
        // 2 and passes, "a" gives 1 and is rejected, seven wide characters give 14 and pass, and
        // eight give 16 and are rejected.
        Regex reg = new Regex(@"[^\x00-\xff]");  //  半角字符为0至255范围的字符
        int len = 0;
        // The loop walks UTF-16 code units, so a character stored as a surrogate pair counts as 4.
        for (int i = 0, j = _nickName.Length; i < j; i++)
            if (reg.IsMatch(_nickName[i].ToString()))   //全角
                len += 2;
            else    //半角
                len++;

        if (len < 2)
        {
            Debug.LogError("昵称的长度在2到14字节之间");
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIMainMenu_NameLength"), 25, Color.red);
            return;
        }
        if (len > 14)
        {
            Debug.LogError("昵称的长度在2到14字节之间");
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIMainMenu_NameLength"), 25, Color.red);
            return;
        }

        // Lua decides validity, and the first return value is cast to bool. An invalid name opens
        // a dialog and sends no request.
        bool isValid = (bool)LuaManager.Instance.CallFunction("RandomNameMgr.IsNameVaild", _nickName)[0];

        if (isValid)
        {
            RequestSetNickName(_nickName);
        }
        else
        {
            ConfirmBoxData data = new ConfirmBoxData();
            data.content = LanguageMgr.Instance.GetText("UIMainMenu_NameVaild");
            UGuiManager.Instance.ShowDialogOne(data);
        }
      
    }
    public void RequestSetNickName(string _nickname)                                //输入昵称请求起昵称
    {
        C2LRequestSetName msg = new C2LRequestSetName();
        msg.szUserName = _nickname;
        // Taken now: a start button clears the flag before an earlier rename's reply comes back.
        bool isReName = _isReName;
        NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_SET_NAME, msg, MsgEnum.LOGIN_ACK_CLIENT_SET_NAME_RESULT, (res) =>
        {
            
            Debug.Log("SetNickNameResult");
            L2CAckSetNameResult msg1 = res.Read<L2CAckSetNameResult>();

            // On any other result the name stays unsaved and no room is requested.
            if (msg1.uiResult == (ushort)EnumLoginResult.EnumSetUserResult_Success)     //1037是成功的  起名请求
            {
                Debug.Log("起名成功");
                // The name is cached only after the server accepts it, and Start reads it back
                // next time.
                PlayerPrefs.SetString("nickName", _nickname);
                if (isReName)
                    return;
                EventDispatcher.Instance.Emit("Request_Room");
            }
            else
            {
                Debug.Log("起名字失败");
                FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIMainMenu_NameOccupied"), 25, Color.red);
            }
        });
    }

    public void selectMelee()
    {
        // A player whose GuideID is below 1 is sent to the newbie guide instead of melee.
        if (PlayerModel.Player.GuideID < 1)
        {
            EventDispatcher.Instance.Emit("Newbie_Guide");

            return;
        }
        
        GameMgr.Instance.currentMode = BattleType.MeleeMode;
        _isReName = false;
        OnStartGame();
    }

    public void selectVs()
    {
        // Versus mode needs level 5 or higher.
        if (PlayerModel.Player.LV < 5)
        {
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("UIMainMenu_SelectVsDesc"), 20, UnityEngine.Color.white);
            return;
        }
        GameMgr.Instance.currentMode = BattleType.VersusMode;
        _isReName = false;
        OnStartGame();
    }

    void OnDisable()
    {
        Off("CreateName", ReName);
        // Clearing the mark here means a reply that arrives later still uses the value captured
        // when the request was sent.
        _isReName = false;
    }
}
