/*
 * Drives the battle HUD. While enabled it listens for battle start and end, runs the remaining
 * match time down each frame and refreshes an mm:ss clock once a second. Over the last ten seconds
 * it shows a large coloured countdown. The battle start event supplies the seconds, UpdateTime
 * turns them into the label, and CountDown advances each time that label changes once the clock
 * has read 00:10. The screen also has exit, refocus, expression and spectator controls, and it
 * reapplies the attack-line setting whenever the game settings change.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using TMPro;

public class UIBattleMain : UIBase {

    void Awake() {
        // This is looked up by scene object name; Start hides it if it exists.
        bg = GameObject.Find("bg_1");
    }

    void Start()
    {
        if (bg) {
            bg.SetActive(false);
        }

        escBottonText.text = LanguageMgr.Instance.GetText("UI_BattleMain_escBotton_Text");

        _reloadLineSetting();
    }

    private void OnEnable()
    {
        SoundMsg.Instance.SetSoundType(0);
        // Resets the large countdown so that a reopened screen starts again from ten.
        _num = 10;
        On("Battle_Started", StartCountDown);
        On("Battle_Over", StopCountDown);
        On("IsOpenSeeGame", OpenSee);

        // Ticks from the first frame, but UpdatePerSecond does nothing until a battle start event
        // sets startCountDown.
        InvokeRepeating("UpdatePerSecond", 0, 1.0f);

        OpenSee();
        initUI();

        EventDispatcher.Instance.On("GameSettingChanged", _reloadLineSetting);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            UGuiManager.Instance.Open("Menu/UI_GMCommand");
        }

        // Runs every frame whether or not a countdown is active. initUI zeroes the value and
        // StartCountDown sets it.
        GameMgr.Instance.RemainSecs -= Time.deltaTime;
    }

    void UpdatePerSecond()
    {
        if (startCountDown)
        {
            UpdateTime();
        }
    }

    private void OnDisable()
    {
        SoundMsg.Instance.SetSoundType(1);
        Off("Battle_Started", StartCountDown);
        Off("Battle_Over", StopCountDown);
        Off("IsOpenSeeGame", OpenSee);
        CancelInvoke("UpdatePerSecond");
        EventDispatcher.Instance.Off("GameSettingChanged", _reloadLineSetting);
    }

    private bool startCountDown;

    public Text countDown;

    private uint seconds;

    private void initUI()
    {
        versusNode.SetActive(true);
        count.gameObject.SetActive(false);
        GameMgr.Instance.RemainSecs = 0;
        _startdown = false;
    }

    public void StartCountDown(params object[] args)
    {
        // The event carries the seconds boxed as ulong, so they must be unboxed as ulong before
        // narrowing to uint.
        ulong source = (ulong)args[0];
        uint num = (uint)source;

        seconds = num;

        GameMgr.Instance.RemainSecs = seconds;
        startCountDown = true;

        UpdateTime();
    }

    public void StopCountDown(params object[] args)
    {
        startCountDown = false;

        count.gameObject.SetActive(false);
    }

    public UIMainRank mainRankScript;

    public UIArrow arrowScript;

    public GameObject versusNode;

    public GameObject bg;

    string pre_countDown = string.Empty;
    public void UpdateTime()
    {
        // A default DateTime is midnight, so adding the remaining seconds and formatting as mm:ss
        // gives a clock: 75.4 seconds reads 01:15.
        DateTime dt = new DateTime();
        // Kept so that CountDown can tell whether the displayed second has changed since the last
        // refresh.
        pre_countDown = countDown.text;
        countDown.text = dt.AddSeconds(GameMgr.Instance.RemainSecs).ToString("mm:ss");

        // Reaching 00:10 arms the large countdown. Reaching 00:00 disarms it, hides it and stops
        // the per-second refresh.
        if (countDown.text == "00:10")
        {
            _startdown = true;
        }

        if (countDown.text == "00:00")
        {
            startCountDown = false;
            _startdown = false;
            count.gameObject.SetActive(false);
        }

        CountDown();
    }


    int _num = 10;

    private void CountDown()
    {
        if(_startdown==false)
        {
            return;
        }

        string c = countDown.text;
        // Only a newly displayed second advances the number, so a refresh within the same second
        // does not skip one. The number 10 takes its colour from numColor[9], so that table needs
        // at least ten entries.
        if (pre_countDown.Equals(c) == false)
        {
            count.gameObject.SetActive(false);
            Debug.Log("---------------->>>>  uibattleMain count _num = " + _num);
            count.SetText(string.Format("<color=#{0}>{1}</color>", Config.numColor[_num - 1], _num.ToString()));

            count.gameObject.SetActive(true);

            _num--;
        }
    }

    private bool _startdown = false;

    public TextMeshPro count;

    public GameObject exit;

    public Text escBottonText;

    //离开房间
    public void ExitSceneEvent()
    {
        ConfirmBoxData data = new ConfirmBoxData();
        data.content = LanguageMgr.Instance.GetText("UIBattleMain_ExitSceneEvent");

        // Only the confirm button is given an action, and that action returns to the login scene.
        UGuiManager.Instance.ShowDialogTwo(data, delegate
        {
            GameMgr.Instance.GoToLoginScene();
        }, null);
    }

    public void FocusSelfEvent()
    {
        // Centres the camera on the player's first sphere. If the player has no spheres, nothing
        // happens.
        List<SphereModel> list = PlayerModel.Player.GetList();
        if(list.Count>0)
        {
            SphereModel ball = list[0];
            Vector3 tmp = ball.sphereScript.transform.position;
            CameraMove.Instance.CameraFocusOn(tmp);
        }
    }

    private void _reloadLineSetting(params object[] args)
    {
        // Toggles the lineParentNode under the dashed-line root to match
        // ClientConfig.IsAttackLineOn. If either object is missing, nothing changes.
        GameObject dashedLineObj = GameObject.Find("DashedLineNode");
        if (null != dashedLineObj)
        {
            GameObject obj = Common.findChildObjPartName(dashedLineObj.gameObject, "lineParentNode", true);
            if (null != obj)
            {
                obj.gameObject.SetActive(ClientConfig.IsAttackLineOn);
            }
        }
    }

    public void ExitGame()
    {
        EntityManager.Instance.Pause = true;
        GameMgr.Instance.leaveRoomServer();
    }

    public void OpenSee(params object[] args)
    {
        // The exit button is shown only to a spectator who has no spheres.
        exit.SetActive(GameMgr.Instance.curGameMode == GameType.seeing && PlayerModel.Player.GetSphereNum() == 0);
        if (GameMgr.Instance.curGameMode == GameType.seeing)
        {
            GameMgr.Instance.FocusSelfEvent();
        }
    }

    public void OnExpression()
    {
        // While the expression cooldown is active, the expression list is not opened.
        if(ExpressionMgr.Instance.GetCDState())
        {
            return;
        }
        LuaManager.Instance.GetTable("gUIExpressionList").CallFunction("SetUIActive");
    }
}
