/*
 * Drives entry into a game room. A room request goes to the login server, and the enter-room
 * notice stores room info on GameMgr. The main level is then loaded (after a confirm dialog for
 * lease resets), and the MainSceneInitDone event triggers the connect to the room server and its
 * authentication. It also reacts to disconnects and, on regaining focus in the main scene, sends a
 * heartbeat behind a timed screen mask.
 */
using UnityEngine;
using Net;
using Protocol;

public class GameControl : UIBase
{
    void OnEnable()
    {
        // Subscribed only while enabled; OnDisable removes the same handlers.
        On("Newbie_Guide", this.EnterGuideScene);//进入新手指引
        On("Request_Room", this.RequestRoom);//由租赁列表发起
        On("Network_Disconnected", this.OnDisconnect);//断网
        On("MainSceneInitDone", this.connectToRoomServer);

        Net.NetClient.Instance.On(MsgEnum.LOGIN_NOTIFY_CLIENT_ENTER_ROOM, this.OnSuccessEnterRoom);
    }

    void OnDisable()
    {
        Off("Newbie_Guide", this.EnterGuideScene);
        Off("Request_Room", this.RequestRoom);
        Off("Network_Disconnected", this.OnDisconnect);
        Off("MainSceneInitDone", this.connectToRoomServer);

        Net.NetClient.Instance.Off(MsgEnum.LOGIN_NOTIFY_CLIENT_ENTER_ROOM);
    }

    void RequestRoom(params object[] args)
    {

        // 判断当前游戏模式 查询匹配 -> 发送对应消息
        eHandleSimpleSceneType sceneType = GameMgr.Instance.currentMode == BattleType.VersusMode ? eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_BATTLER_MATCH : eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_HIJACK_MATCH;
        // An explicit scene type in args[0] overrides the mode-based default; it must be a boxed
        // int for the cast to succeed.
        if (args.Length > 0)
        {
            sceneType = (eHandleSimpleSceneType)(int)args[0];
        }

        C2LRequestHandleRoom request_data = new C2LRequestHandleRoom();
        request_data.byHandleType = (byte)sceneType;
        Net.NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_LOGIN_HANDLE_ROOM, request_data, MsgEnum.LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT, (ReceiveMessage res) =>
        {
            L2CAckHandleRoomResult ack_data = res.Read<L2CAckHandleRoomResult>();
        });
    }

    void OnSuccessEnterRoom(ReceiveMessage res)
    {
        // Later read by connectToRoomServer and authRoomServer, so it must be set before
        // MainSceneInitDone fires.
        GameMgr.Instance._roomInfo = res.Read<L2CNotifyEnterRoom>();

        //发出重置请求
        if (GameMgr.Instance._roomInfo.byHandleType == (byte)eHandleSimpleSceneType.LOGIN_HANDLE_SIMPLE_SCENE_TYPE_LEASE_RESET)
        {
            GameMgr.Instance.CurGameMode = GameType.Reset;

            ConfirmBoxData data = new ConfirmBoxData();
            data.content = LanguageMgr.Instance.GetText("GameControl_DataContent");
            data.ensure = LanguageMgr.Instance.GetText("GameControl_DataEnsure");
            data.cancel = LanguageMgr.Instance.GetText("GameControl_DataCancel");

            // Confirm continues into the main level; cancel hands off to GameMgr's exit from the
            // previous room.
            UGuiManager.Instance.ShowDialogTwo(data, _connectToRoomServer, GameMgr.Instance._exitFromLastRoom);
        }
        else
        {
            _connectToRoomServer();
        }
    }

    private void _connectToRoomServer()
    {
        // Loading the main level leads to the MainSceneInitDone event, which triggers
        // connectToRoomServer.
        SceneMgr.Instance.AddUpdateEvent();
        SoundMsg.Instance.AddUpdateEvent();
        AssetBundleLoader.Instance.LoadLevelAsset("main");
    }

    void connectToRoomServer(params object[] args)
    {
        // Only a successful connect continues to authentication; other results do nothing here.
        Net.NetClient.Instance.Connect(GameMgr.Instance._roomInfo.szIP, GameMgr.Instance._roomInfo.uiPort, (ConnectResult ret) =>
        {
            if (ret == ConnectResult.Success)
            {
                authRoomServer();
            }
        });
    }

    void authRoomServer()
    {
        C2GRequestEnterSimpleScene req = new C2GRequestEnterSimpleScene();
        req.uiAccountId = ClientConfig.AccountID;
        req.uiRoomId = GameMgr.Instance._roomInfo.uiRoomId;
        req.byHandleType = GameMgr.Instance._roomInfo.byHandleType;
        req.uiTime = GameMgr.Instance._roomInfo.uiTime;
        req.szSign = GameMgr.Instance._roomInfo.szSign;

        Net.NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_ENTER_SIMPLE_SCENE, req, MsgEnum.GAME_ACK_CLIENT_ENTER_SIMPLE_SCENE, (ReceiveMessage res) =>
        {
            G2CAckEnterSimpleSceneResult ret = res.Read<G2CAckEnterSimpleSceneResult>();
            // A result of 0 is success; any other value shows a failure message and returns to
            // login.
            if (ret.uiResult == 0)
            {
                return;
            }
            FloatTextMgr.Instance.NewText(LanguageMgr.Instance.GetText("GameControl_EnterSceneFailed"), 20, Color.white);
            GameMgr.Instance.GoToLoginScene();
        });
    }

    public void OnApplicationPause(bool pause)
    {
        UnityEngine.Debug.Log("+++++++ OnApplicationPause isPause = " + pause);
    }

    public void OnApplicationFocus(bool isFocus)
    {
        UnityEngine.Debug.Log("+++++++ OnApplicationFocus isFocus = " + isFocus);

        if (isFocus)
        {
            //当手机回到前台时，要验证网络是否正常
            if (Application.loadedLevelName == "main")
            {
                // If no heartbeat reply arrives within 3 s, the mask's timeout emits
                // Network_Disconnected. A reply calls Hide, which clears that callback so the
                // timeout no longer emits it.
                ScreenMask.Instance.Show(3, delegate()
                {
                    EventDispatcher.Instance.Emit("Network_Disconnected");
                });
                NullStruct req = new NullStruct();
                NetClient.Instance.Request(MsgEnum.CLIENT_AND_GAME_HEART_BEAT, req, MsgEnum.GAME_ACK_CLIENT_HEART_BEAT, (res) =>
                {
                    ScreenMask.Instance.Hide();
                });
            }
        }
    }

    public void OnDisconnect(params object[] args)
    {

        SampleDebuger.LogRed("Server Disconnected from server!");
        // In the main scene a disconnect sends the player back to login; elsewhere the login
        // manager is told to reset.
        if (Application.loadedLevelName == "main")
        {
            GameMgr.Instance.GoToLoginScene();
        }
        else
        {
            EventDispatcher.Instance.Emit("ResetLoginManager");
        }
    }

    private void EnterGuideScene(params object[] args)
    {
        AssetBundleLoader.Instance.LoadLevelAsset("guide");
    }
}
