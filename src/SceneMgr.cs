/*
 * Routes scene-related server messages in two stages. Handlers registered through RegisteMessages
 * read each message into its typed form and rebroadcast it through BroadCastMsg; handlers added by
 * AddUpdateEvent receive that broadcast and do the work: applying entities that enter or change,
 * removing spheres that leave, and ending the battle. Both registrations have to be active for a
 * message to affect the game. The class also sends attack requests built from the player's
 * selection.
 */
using UnityEngine;
using System.Collections.Generic;
using Net;
using Protocol;

//网络消息接收，场景消息
public class SceneMgr
{
    private static SceneMgr _instance = null;

    public static SceneMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SceneMgr();
            }
            return _instance;
        }
    }

    //注册接收消息方法
    public void RegisteMessages()
    {
        NetClient.Instance.On(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE, UpdateSceneData);
        NetClient.Instance.On(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, ChangeSceneData);
        NetClient.Instance.On(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE, LeaveSceneResult);
        NetClient.Instance.On(MsgEnum.GAME_ACK_CLIENT_RANK_INFO, GameOver);
        NetClient.Instance.On(MsgEnum.LOGIN_ACK_CLIENT_RANK_INFO, GameOver_Guide);
    }
    //注销接收消息方法
    public void UnRegisteMessages()
    {
        NetClient.Instance.Off(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE);
        NetClient.Instance.Off(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO);
        NetClient.Instance.Off(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE);
        NetClient.Instance.Off(MsgEnum.GAME_ACK_CLIENT_RANK_INFO);
    }

    //挂载客户端广播处理
    public void AddUpdateEvent()
    {
        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.GAME_ACK_HANDLE_SIMPLE_SCENE_RESULT,
                                            ReqSceneResultBroadCastMsg);

        //进入场景
        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE,
                                       UpdateSceneDataBroadCastMsg);

        //改变已有实例属性
        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO,
                                       ChangeSceneDataBroadCastMsg);


        //离开场景
        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE,
                                                LeaveSceneResultBroadCastMsg);

        //战斗结束

        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.GAME_ACK_CLIENT_RANK_INFO,
                                               GameOverBroadCastMsg);
        // Guide and normal rank messages both land in GameOverBroadCastMsg.
        BroadCastMsg<MsgEnum, CBaseMsg>.AddEvent(MsgEnum.LOGIN_ACK_CLIENT_RANK_INFO,
                                                 GameOverBroadCastMsg);
    }
    //移除客户端广播处理
    public void RemoveUpdateEvent()
    {
        // Method-group delegates compare equal by target and method, so these calls remove the
        // handlers added in AddUpdateEvent.
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.GAME_ACK_HANDLE_SIMPLE_SCENE_RESULT,
                                               ReqSceneResultBroadCastMsg);
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE,
                                       UpdateSceneDataBroadCastMsg);
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO,
                                           ChangeSceneDataBroadCastMsg);
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE,
                                           LeaveSceneResultBroadCastMsg);
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.GAME_ACK_CLIENT_RANK_INFO,
                                           GameOverBroadCastMsg);
        BroadCastMsg<MsgEnum, CBaseMsg>.RemoveEvent(MsgEnum.LOGIN_ACK_CLIENT_RANK_INFO,
                                           GameOverBroadCastMsg);
    }

    private void ReqSceneResultBroadCastMsg(CBaseMsg Msg)
    {
        G2CAckHandleSimpleSceneResult res = (G2CAckHandleSimpleSceneResult)Msg;
        SampleDebuger.LogGreen("==== result = " + res.uiResult + "   time = " + res.uiBeginTime);
        if (res.uiResult == 0)   //代表进入场景成功
        {
            SampleDebuger.LogRed("curGameMode = " + GameMgr.Instance.curGameMode);
            // Only matching and seeing modes react to a successful result; other modes ignore it,
            // while any non-zero result returns the player to login.
            if (GameMgr.Instance.curGameMode == GameType.matching)
            {
                if (res.uiBeginTime >= 0)
                {
                    SampleDebuger.LogBlue("---------------------->  UIMatchPlayer_Update time =  " + res.uiBeginTime);
                    EventDispatcher.Instance.Emit("UIMatchPlayer_Update", res.uiBeginTime);
                }
            }
            else if (GameMgr.Instance.curGameMode == GameType.seeing)
            {
                EventDispatcher.Instance.Emit("IsOpenSeeGame");
            }
        }
        else
        {
            GameMgr.Instance.GoToLoginScene();
        }
    }

    private void UpdateSceneDataBroadCastMsg(CBaseMsg Msg)
    {
        G2CNotifyEntityEnterScene res = (G2CNotifyEntityEnterScene)Msg;

        // Map 1000 selects versus mode and every other map melee; the mode is already set when
        // players and then spheres are applied.
        GameMgr.Instance.currentMode = res.uiMapId == 1000 ? BattleType.VersusMode : BattleType.MeleeMode;

        EntityManager.Instance.UpdatePlayer(res.players);
        EntityManager.Instance.UpdateSphere(res.cells);
    }
    //场景初始化,实体进入当前场景
    private void UpdateSceneData(ReceiveMessage msg)
    {
        // Only reads and rebroadcasts; nothing is applied until the broadcast handler runs.
        G2CNotifyEntityEnterScene res = msg.Read<G2CNotifyEntityEnterScene>();

        BroadCastMsg<MsgEnum, CBaseMsg>.BroadCast(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE, res);
    }
    //发送出击消息
    public void RequestAttackClientToServer(uint sphereId, List<uint> attackList)
    {
        // The target receives every listed attacker; LevelManager_Guide passes the IDs of its
        // selected cells.
        C2GRequestInvadeCell msg = new C2GRequestInvadeCell();
        msg.uiTargetId = sphereId;
        msg.vInvaders = attackList;
        NetClient.Instance.Send(MsgEnum.CLIENT_REQUEST_INVADE_CELL, msg);
    }
    private void ChangeSceneDataBroadCastMsg(CBaseMsg Msg)
    {
        G2CNotifyEntityInfo res = (G2CNotifyEntityInfo)Msg;
        EntityManager.Instance.ChangeData(res);
    }

    //改变已有实例属性
    private void ChangeSceneData(ReceiveMessage msg)
    {
        G2CNotifyEntityInfo res = msg.Read<G2CNotifyEntityInfo>();
        //广播服务器返回消息
        BroadCastMsg<MsgEnum, CBaseMsg>.BroadCast(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_INFO, res);
    }

    private void LeaveSceneResultBroadCastMsg(CBaseMsg Msg)
    {
        G2CNotifyEntityLeaveScene res = (G2CNotifyEntityLeaveScene)Msg;
        // A sphere ID unknown to EntityManager is ignored. Otherwise the sphere leaves its owner's
        // list first, then EntityManager, and listeners then refresh power.
        if (EntityManager.Instance.GetSpheres().ContainsKey(res.uiEntityId))
        {
            SphereModel sphere = EntityManager.Instance.GetSpheres()[res.uiEntityId];
            ulong ownerId = sphere.OwnerId;
            PlayerModel player = EntityManager.Instance.GetPlayer(ownerId);
            //移除单个坐标点
            player.RemoveSphere(sphere.id);
            EntityManager.Instance.RemoveSphere(sphere.id);
            EventDispatcher.Instance.Emit("Player_Power_Update");
        }
    }

    //离开场景事件
    private void LeaveSceneResult(ReceiveMessage msg)
    {
        G2CNotifyEntityLeaveScene res = msg.Read<G2CNotifyEntityLeaveScene>();
        BroadCastMsg<MsgEnum, CBaseMsg>.BroadCast(MsgEnum.GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE, res);
    }

    void GameOverBroadCastMsg(CBaseMsg Msg)
    {

        bool baseCaptured = false;
        Transform fxTarget = null;
        uint winIdx = 0;

        // Base capture is only checked in versus mode, and a versus guide returns here before any
        // rank data or UI is touched.
        if (GameMgr.Instance.currentMode == BattleType.VersusMode)
        {
            if (GameMgr.Instance.IsGuide)
                return;

            // Team 1's base held by label 2 means team 2 won, and team 2's base held by label 1
            // means team 1 won; team 1's base is checked first, so if both changed hands the win
            // goes to team 2.
            if (EntityManager.Instance.GetSphere(EntityManager.Instance.Team1BaseCampID).sphereScript.ownerData.Label == 2)
            {
                baseCaptured = true;
                fxTarget = EntityManager.Instance.GetSphere(EntityManager.Instance.Team1BaseCampID).sphereScript.skinComp.sphereSkin.gameObject.transform;
                winIdx = 2;
            }
            else if (EntityManager.Instance.GetSphere(EntityManager.Instance.Team2BaseCampID).sphereScript.ownerData.Label == 1)
            {
                baseCaptured = true;
                fxTarget = EntityManager.Instance.GetSphere(EntityManager.Instance.Team2BaseCampID).sphereScript.skinComp.sphereSkin.gameObject.transform;
                winIdx = 1;
            }
        }

        G2CAckClientRankInfo msg = (G2CAckClientRankInfo)Msg;

        // Rank data is stored before either branch below opens UI_Rank_up.
        PlayerModel.Player.InitRankData(msg.rankInfo);

        // A captured base plays the capture effect and leaves opening the rank menu to PlayFxMgr
        // after its delay; without one, entities are paused, the menu opens at once and the battle
        // is flagged over, steps the capture path does not take here.
        if (baseCaptured)
        {
            string fxPath = "Effect/ZhuJiDiZhanLing/Prefab/ZhuJiDiZhanLing";
            PlayFxMgr.Instance.ShowFX(fxTarget, fxPath, winIdx);
        }
        else
        {
            EntityManager.Instance.Pause = true;
            UGuiManager.Instance.Open("Menu/UI_Rank_up");
            GameMgr.Instance.IsBattleOver = true;
        }
    }

    void GameOver(ReceiveMessage res)
    {
        UnityEngine.Debug.Log("-------------------------- GameOver 1--------------------------");

        // Battle_Over is emitted before the message is read and broadcast, so its listeners run
        // ahead of the rank handling.
        EventDispatcher.Instance.Emit("Battle_Over");
        G2CAckClientRankInfo msg = res.Read<G2CAckClientRankInfo>();
        BroadCastMsg<MsgEnum, CBaseMsg>.BroadCast(MsgEnum.GAME_ACK_CLIENT_RANK_INFO, msg);

    }
    void GameOver_Guide(ReceiveMessage res)
    {
        UnityEngine.Debug.Log("-------------------------- GameOver_Guide --------------------------");

        EventDispatcher.Instance.Emit("Battle_Over");
        // The guide result has its own message type but reaches the same broadcast handler through
        // LOGIN_ACK_CLIENT_RANK_INFO.
        L2CAckClientRankInfo msg = res.Read<L2CAckClientRankInfo>();
        BroadCastMsg<MsgEnum, CBaseMsg>.BroadCast(MsgEnum.LOGIN_ACK_CLIENT_RANK_INFO, msg);
    }
}
