/*
 * Runs the tutorial battle on the client alone, with no server round trip. InitGuideLevel places
 * fake players and spheres through EntityManager. Attack accepts one drag per step, checked
 * against GameMgr.GuideID and guideStart. For that drag it sends moving spheres toward the target,
 * rebuilds the attacking spheres and emits GuideUI_Close. AttackResult then emits "GuideUIOpen_"
 * plus the current GuideID, so the guide UI can open the next step. DelayPlayAction runs a
 * callback after a delay, which lets the UI time its voice lines and hints.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Protocol;

/// <summary>
/// 新手引导的控制
/// </summary>

public class GuideControl
{
    /// <summary>
    /// Attack does nothing while this is false. The guide UI sets it true once a finger hint has
    /// shown, and Attack clears it at its end, so each hint allows exactly one accepted attack.
    /// </summary>
    public bool guideStart=false;        //判断点击是否起效


    //构造
    public GuideControl()
    {
        
    }

    //static singleton property
    static GuideControl _instance = null;
    /// <summary>
    /// The instance is created on first read and then reused, so guideStart is shared by every
    /// caller that goes through Instance.
    /// </summary>
    public static GuideControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GuideControl();
            }

            return _instance;
        }
    }

    /// <summary>
    /// 伪造初始怪物
    /// </summary>
    public void InitGuideLevel()
    {
        // Builds the tutorial board locally: an enemy with player id 1 on faction 2, and the local
        // player on faction 1. The guide's steps start again from 0, unpaused.
        GameMgr.Instance.GuideID = 0;
        EntityManager.Instance.Pause = false;
        List<stBaseAvatarInfo> playerInfo = new List<stBaseAvatarInfo>();
        stBaseAvatarInfo enemy = new stBaseAvatarInfo();
        enemy.uiPlayerId = 1;
        enemy.uiFaction = 2;
        enemy.szName = "YY";
        enemy.uiWeaponId = 0;
        // Two statements share this line: the enemy entry is added, then the local player's entry
        // is started.
        playerInfo.Add(enemy); stBaseAvatarInfo player = new stBaseAvatarInfo();
        player.uiPlayerId = PlayerModel.Player.PlayerID;
        player.uiFaction = 1;
        player.szName = PlayerModel.Player.Name;
        player.uiWeaponId = 0;
        playerInfo.Add(player);

        // Three spheres are placed. Entity 1 is the player's base with 60 power, entity 2 is a
        // middle sphere with 20 power and owner 0, and entity 3 is a small enemy sphere with 5
        // power owned by player id 1.
        List<stCellEntity> spheres = new List<stCellEntity>();
        
        stCellEntity player1 = new stCellEntity();
        player1.uiOwnerId = PlayerModel.Player.PlayerID;
        player1.uiEntityId = 1;
        player1.uiCellNum = 60;
        player1.uiCellType = (uint)EntityCellType.EntityCellType_Base;
        player1.curPos = new stPosition();
        player1.curPos.x = 140;
        player1.curPos.y = 130;
        player1.curPos.z = 0;
        spheres.Add(player1);
        
        stCellEntity sphere2 = new stCellEntity();
        sphere2.uiOwnerId = 0;
        sphere2.uiEntityId = 2;
        sphere2.uiCellNum = 20;
        sphere2.uiCellType = (uint)EntityCellType.EntityCellType_Middle;
        sphere2.curPos = new stPosition();
        sphere2.curPos.x = 220;
        sphere2.curPos.y = 220;
        sphere2.curPos.z = 0;
        spheres.Add(sphere2);

        stCellEntity enemy1 = new stCellEntity();
        enemy1.uiOwnerId = 1;
        enemy1.uiEntityId = 3;
        enemy1.uiCellNum = 5;
        enemy1.uiCellType = (uint)EntityCellType.EntityCellType_Small;
        enemy1.curPos = new stPosition();
        enemy1.curPos.x = 350;
        enemy1.curPos.y = 180;
        enemy1.curPos.z = 0;
        spheres.Add(enemy1);

        // Players go in first, because each sphere names its owner by uiOwnerId and Attack looks
        // those owners up through GetPlayer.
        EntityManager.Instance.UpdatePlayer(playerInfo);
        EntityManager.Instance.UpdateSphere_Guide(spheres);
    }

    /// <summary>
    /// 在新手引导界面中的攻击操作
    /// </summary>
    /// <param name="attackids"></param>
    /// <param name="targetid"></param>
    public void Attack(List<uint> attackids, uint targetid)
    {
        if (!guideStart) return;
        // Step 0 accepts any number of attackers, even one. Step 1 needs at least two, and any
        // later step is refused. For example, with GuideID 1 and attackids [1], the hint text is
        // shown and GuideID stays at 1.
        if ((GameMgr.Instance.GuideID == 1 && attackids.Count<2) || GameMgr.Instance.GuideID > 1)
        {
            FloatTextBox.SetData("请按手指方向滑动哦~", 20, Color.white);
            return;
        }

        // The step counter advances before anything moves. After the first accepted attack
        // AttackResult emits GuideUIOpen_1, and after the second it emits GuideUIOpen_2.
        GameMgr.Instance.GuideID++;

        List<stCellEntity> spheres = new List<stCellEntity>();
        SphereModel target = EntityManager.Instance.GetSphere(targetid);
        // play is read only when the target has a non-zero owner.
        PlayerModel play = EntityManager.Instance.GetPlayer(target.OwnerId);
        // The factor is -1 for a target with owner 0, +1 for a target whose owner shares the local
        // player's Label, and -1.1 for any other owner.
        float change = 1;
        if (target.OwnerId == 0)
        {
            change = -1;
        }
        else if (play.Label == PlayerModel.Player.Label)
        {
            change = 1;
        }
        else
        {
            change = -1.1f;
        }
        uint total = 0;

        //请求协议
        for (int i = 0; i < attackids.Count; i++)
        {
            //伪造数据
            stCellEntity sphere1 = new stCellEntity();
            // The mover keeps whatever owner its source sphere has at this moment.
            sphere1.uiOwnerId = EntityManager.Instance.GetSphere(attackids[i]).OwnerId;

            SampleDebuger.LogGreen("ownerid = " + sphere1.uiOwnerId);

            sphere1.uiEntityId = 10;
            sphere1.uiInvaderId = attackids[i];
            sphere1.uiTargetId = targetid;
            // Half of the attacker's power travels, using integer division, so a sphere with 5
            // sends 2.
            sphere1.uiCellNum = EntityManager.Instance.GetSphere(attackids[i]).CurPower/2;
            sphere1.uiCellType = (uint)EntityCellType.EntityCellType_Move;
            total += sphere1.uiCellNum;
            spheres.Add(sphere1);
        }
        total += (uint)(change * target.CurPower);

        //请求攻击
        EntityManager.Instance.UpdateMoveSpheres(spheres);
        // UIGuideMain handles this event by hiding both effects and both finger hints.
        EventDispatcher.Instance.Emit("GuideUI_Close");

        //创建新的小球
        List<stCellEntity> spheres1 = new List<stCellEntity>();
        // CurPower is read again here, after UpdateMoveSpheres, so this half is taken from
        // whatever value each sphere holds at that point.
        for (int i = 0; i < attackids.Count; i++)
        {
            SphereModel attack = EntityManager.Instance.GetSphere(attackids[i]);
            stCellEntity sphe1 = new stCellEntity();
            sphe1.uiOwnerId = PlayerModel.Player.PlayerID;
            sphe1.uiEntityId = attack.id;
            sphe1.uiCellNum = attack.CurPower / 2;
            sphe1.uiCellType = attack.playType;
            sphe1.curPos = new stPosition();
            // Every rebuilt attacker is placed at (100,130), wherever it stood before.
            sphe1.curPos.x = 100;
            sphe1.curPos.y = 130;
            sphe1.curPos.z = 0;
            spheres1.Add(sphe1);
        }
        EntityManager.Instance.UpdateSphere_Guide(spheres1);

        guideStart = false;
    }

    /// <summary>
    /// 攻击实现,打开UI界面
    /// </summary>
    /// <param name="id"></param>
    public void AttackResult(uint id)
    {
        //广播
        EventDispatcher.Instance.Emit("GuideUIOpen_" + GameMgr.Instance.GuideID);
    }

    /// <summary>
    /// 设置延迟播放动作
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="time"></param>
    /// <param name="action"></param>
    public void DelayPlayAction(MonoBehaviour obj, float time, System.Action action)
    {
        // The coroutine belongs to obj. If obj's GameObject is deactivated or destroyed before the
        // delay ends, the callback never runs.
        obj.StartCoroutine(delay(time, action));
    }

    /// <summary>
    /// 延迟
    /// </summary>
    /// <param name="time"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    IEnumerator delay(float time, System.Action action)
    {
        // WaitForSeconds uses scaled time, so Time.timeScale stretches or shrinks the delay.
        yield return new WaitForSeconds(time);
        action?.Invoke();
    }
}
