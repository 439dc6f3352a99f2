/*
 * Moves one missile fragment in a straight line toward a target cell and handles its arrival.
 * After Init sets the attacker and target views and targetPos is set, Reset aims the object,
 * registers the attack on the target and fixes a constant velocity. Update then advances it on
 * unpaused frames and recycles it when EntityManager pauses. On touching the target's hit
 * collider, OnTriggerEnter2D plays faction effects, applies the attack through BeAttacked and, for
 * the local player's shots, emits a close_arrow event. With client analog mode on, each hit also
 * updates a predicted power and owner on the target, shown until the last fragment restores the
 * server value.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;

public class Missile : MonoBehaviour {
    /// <summary>
    /// Shared parent for missiles. Awake finds it by name together with LevelManagerC, and both
    /// objects must exist in the scene.
    /// </summary>
    Transform papa;
    LevelManager levelManagerComp;
    LevelManager_Guide levelManagerComp_Guide;
    Vector3 _headerVector;
    Vector3 _speedVector;

    [HideInInspector]public Color color;
    [HideInInspector]public Vector3 targetPos;

    [HideInInspector]public  CellRootView attackScript;
    [HideInInspector]public  CellRootView targetScript;
    [HideInInspector]
    public ulong uiOwnerId;
    public uint uiTargetId;
    public SpriteRenderer colorFlags;
    public  Transform missileTS;
    public  int  curIdx;
    [HideInInspector]
    public  int  missileNum;//真实映射表中的碎片数量（即每个子弹有多少个碎片颗粒）
    [HideInInspector]
    public  int  CurAttackMissileCount;
    [HideInInspector]
    public  float  missileScale = 1;
    /// <summary>
    /// World units per second along the heading.
    /// </summary>
    public  float  missileSpeed =0.6694f;
    public  bool   isGroup = true;

    PlayerModel targetplayer;
    PlayerModel attackplayer;
    /// <summary>
    /// Second pair of sides used only by the analog calculation. setClientAnalogInfo refreshes it
    /// after a simulated owner change, while attackplayer and targetplayer keep the values from
    /// Reset.
    /// </summary>
    PlayerModel _attackplayer;
    PlayerModel _targetplayer;
    GameObject hitFX;
    Coroutine _playHitFXRoutine;
    public int reference = 1;

    public void Init(CellRootView attack, CellRootView target, Vector3 offset)
    {
        attackScript = attack;
        targetScript = target;
    }

    void Awake()
    {
        papa = GameObject.Find("Papa").transform;
        this.transform.parent = papa;
        levelManagerComp = GameObject.Find("LevelManagerC").GetComponent<LevelManager>();
        levelManagerComp_Guide= GameObject.Find("LevelManagerC").GetComponent<LevelManager_Guide>();
    }

    public void Reset(){
        colorFlags.gameObject.SetActive (true);
        targetplayer = EntityManager.Instance.GetPlayer(targetScript.dataModel.OwnerId);
        attackplayer = EntityManager.Instance.GetPlayer(attackScript.dataModel.OwnerId);

        //增加临时目标玩家
        _attackplayer = EntityManager.Instance.GetPlayer(attackScript.dataModel.OwnerId);
        _targetplayer = EntityManager.Instance.GetPlayer(targetScript.dataModel.OwnerId);

        // The heading comes from the current position, so position and targetPos must be set
        // before Reset. The rotation points the object's up axis at the target.
        _headerVector = (targetPos - base.transform.position).normalized;
        base.transform.rotation = Quaternion.FromToRotation (Vector3.up, _headerVector);
        targetScript.BeTargeted (attackScript.id, uiOwnerId, uiTargetId);
        _speedVector = _headerVector * missileSpeed;
    }

    void Update()
    {
        // Movement runs while either the normal or the guide level manager exists and is not
        // paused.
        if ((levelManagerComp && !levelManagerComp.pause) || (levelManagerComp_Guide && !levelManagerComp_Guide.pause)) {
            if(EntityManager.Instance.Pause){
				//消失，不保留子弹，以免重连时出错
				Recycle();
			}
            base.transform.position += _speedVector * Time.deltaTime;
        }
    }

    void Recycle(){
        this.SendMessage("Drop");
    }

    #region 物理碰撞检测碎片对象到星球对象的碰撞检测进行数据交互
    public void OnTriggerEnter2D(Collider2D other){
        // Colliders other than the target's hit collider are ignored, so crossing other cells has
        // no effect.
        if (other == targetScript.hitCollider) {
            //显示碎片命中目标的特效 stFx,射击时的特效 myFx
                if (Config.IsClientAnalogFlag && !EntityManager.Instance.Pause) {
                    setClientAnalogInfo ();
                }
            // A target with no owner is neutral and always shows the hit and strike effects. A
            // same-label target only recycles the missile, but BeAttacked below still runs for it.
            if (targetplayer == null)
            {
                showHitFX(attackplayer.label);
                targetScript.skinComp.showStrikeFX(attackplayer.label, curIdx);//显示点击特效
            }
            else if (targetplayer.Label == attackplayer.Label)
            {
                Recycle();
            }
            else
            {
                showHitFX(attackplayer.label);
                targetScript.skinComp.showStrikeFX(attackplayer.label, curIdx);//显示点击特效
                if (targetScript.dataModel.shield >= 0)
                {
                    targetScript.skinComp.ShowShield(targetScript);
                }
            }

			//直接数值计算
			targetScript.BeAttacked(uiOwnerId, attackScript.id);
				//瞬间隐藏对应的箭头指向
			if (uiOwnerId == PlayerModel.Player.PlayerID) {
				string arrowCloseMsg = "close_arrow_" + targetScript.id;
				EventDispatcher.Instance.Emit (arrowCloseMsg,targetScript.id);
			}
        }
    }
    #endregion

    #region 发射物大小系数设置(每个阶段的碎片大小都跟随地图收集的小球数量而变化)
	/// <summary>
	/// Sets the size.碎片个数<10个时，减小碎片的缩放比例
	/// </summary>
	/// <param name="curIdx">Current index.对应的碎片数目</param>
	/// <param name="reducePower">Reduce power.种子消耗的总值,星星数量</param>
    public void SetSize(int curIdx,int reducePower){
		// Lua first rebuilds its missile data from reducePower, then the list is read, so the list
		// reflects this reducePower.
		LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileData",reducePower);//先计算得到最新的数据
		object[] os= LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileList");//再获取发射物的数组
		LuaTable lTable = os[0] as LuaTable;
		// Lua arrays start at 1, so fragment curIdx 0 reads element 1.
		int fragmentCount = int.Parse(lTable[curIdx+1].ToString());//lua中的数组+1才是正确的值
		lTable.Dispose ();
		missileNum = fragmentCount;
        float ky = 0f;
		// Worked example: a count of 5 uses MissileScale[1], a count of 11 uses MissileScale[3],
		// and a count of 0 or above 12 falls to 0.5.
		if(fragmentCount>=1&&fragmentCount<=3){
			ky=Config.MissileScale[0];
		}else if(fragmentCount>=4&&fragmentCount<=6){
			ky=Config.MissileScale[1];
		}else if(fragmentCount>=7&&fragmentCount<=9){
			ky=Config.MissileScale[2];
		}else if(fragmentCount>=10&&fragmentCount<=12){
			ky=Config.MissileScale[3];
		}else{
			ky=0.5f;
		}
        transform.localScale = new Vector3(ky, ky, ky);
    }

    /// <summary>
    /// One generator for all missiles, so missiles sized in the same tick still differ.
    /// </summary>
    static System.Random rndScale = new System.Random();

    public void SetSizeRandom()
    {
        float ky = 0f;
        //子弹随机缩放大小(在一定的范围随机)
        // Next's upper bound is exclusive, giving 75..134; with missileScale 1 the size is 0.75 to
        // 1.34.
        int randomScale = rndScale.Next(75, 135);
        ky = randomScale / 100f * missileScale;

        transform.localScale = new Vector3(ky, ky, ky);
    }



    #endregion

    public void showHitFX(uint faction){
        // Hides the missile body while the splash plays.
        missileTS.gameObject.SetActive (false);

        string hitFXPath = string.Empty;
        // Faction 1 gets the _B splash; every other faction gets _A.
        if (faction == 1)
        {
            hitFXPath = "Effect/ZiDanJianShe/Prefab/ZiDanJianShe_B";
        }
        else
        {
            hitFXPath = "Effect/ZiDanJianShe/Prefab/ZiDanJianShe_A";
        }
        GameObject objPrf = AssetManager.Instance.GetEnityPrefab(hitFXPath);
        hitFX = UnityEngine.Object.Instantiate(objPrf);
		// With worldPositionStays false, the effect keeps its prefab local transform under the
		// missile and so follows the missile's scale.
		hitFX.transform.SetParent (base.transform, false);//挂接子弹对象后：剩余的一个查看缩放
        _playHitFXRoutine = StartCoroutine (playHitFX ());
    }

    /// <summary>
    /// Waits 0.8 seconds after the splash appears, then recycles the missile and destroys the
    /// splash. Nothing happens if no splash exists.
    /// </summary>
    IEnumerator playHitFX()
    {
        if (null == hitFX) {
            yield break;//跳转函数结束位置
        }
        yield return new WaitForSeconds (0.8f);
			removeHitFX();
    }

    protected void removeHitFX()
    {
		Recycle();
		UnityEngine.Object.DestroyObject(hitFX);
		hitFX = null;
    }

    /// <summary>
    /// Classifies the target as neutral, friend or enemy from the second pair of sides. That pair
    /// is refreshed only after a simulated owner change on the target.
    /// </summary>
    void setClientAnalogInfo(){
        if (targetScript.dataModel.IsOwnerChangeAnalog) {
            _attackplayer = EntityManager.Instance.GetPlayer(attackScript.dataModel.OwnerId);
            _targetplayer = EntityManager.Instance.GetPlayer(targetScript.dataModel.OwnerId);
        }
        TargetPlayerType targetType;
        if (_targetplayer == null)
        {
            targetType = TargetPlayerType.Neutral;
        }
        else if (_targetplayer.Label == _attackplayer.Label)
        {
            targetType = TargetPlayerType.Friend;
        }
        else
        {
            targetType = TargetPlayerType.Enemy;
        }
        startClientAnalogCalc (targetType);
    }

    /// <summary>
    /// Works in three steps by curIdx. Fragment 0 seeds the analog power and owner from the server
    /// values. Every fragment below CurAttackMissileCount, including 0, applies its change. The
    /// fragment equal to CurAttackMissileCount switches the display back to the server values. Each
    /// step applies only when uiTargetId matches the looked-up cell.
    /// </summary>
    void startClientAnalogCalc(TargetPlayerType TargetType){
        CellRootView curCellScript = EntityManager.Instance.GetSphere (uiTargetId).sphereScript;
        if(null==curCellScript){
            return;
        }
        if(curIdx==0&&uiTargetId==curCellScript.dataModel.id){//第1个碎片（0）上：测试出的界面状态
            curCellScript.dataModel.IsClientAnalog = true;
            curCellScript.dataModel.CurPowerAnalog = (int)curCellScript.dataModel.CurPower;
            curCellScript.dataModel.CurOwnerIDAnalog = curCellScript.dataModel.OwnerId;//数据上还原成原来的归属==这行方便后面出现多个玩家可通用的逻辑：在收到发射数据时，用做比对
        }
        if (curIdx < CurAttackMissileCount && uiTargetId == curCellScript.dataModel.id) {//模拟检测碎片到碰撞体之间的数字关系（第2个碎片往后到最后一个之前的数值减法计算，中间模拟）
			//**********************根据不同的属性关系情况执行场内碎片数量的不同模拟计算**************************//
            if (TargetType == TargetPlayerType.Neutral)
            {//为中立星球：中心星球降到0时，所有权立即变更
                // Worked example: analog power 3 hit by 5 fragments gives -2, which becomes 2 with
                // the owner-change flag set.
                curCellScript.dataModel.CurPowerAnalog -= missileNum;
                if (curCellScript.dataModel.CurPowerAnalog < 0) {
                    curCellScript.dataModel.CurPowerAnalog = Mathf.Abs(curCellScript.dataModel.CurPowerAnalog);//ClientModel: 客户端临时变更的归属，只用来显示玩家操作的数据反馈
                    //检测到收到的数据从0降下来时归属要改变==解决变一次后无法变第二次的问题
                    curCellScript.dataModel.IsOwnerChangeAnalog=true;
                    if (GameMgr.Instance.IsGuide) {
                        // Only in guide mode is the owner on the model changed right away and the
                        // guide told.
                        curCellScript.dataModel.OwnerId=attackplayer.PlayerID;
                        GuideControl.Instance.AttackResult(curCellScript.dataModel.id);//客户端归属改变
                    }
                }
            }
            else if (TargetType == TargetPlayerType.Friend)
            {//非中立星球为己方星球时：为累加操作
                // A friendly cell gains the full fragment count.
                curCellScript.dataModel.CurPowerAnalog += missileNum;
            }
            else if (TargetType == TargetPlayerType.Enemy)
            {//非中立星球为敌对星球
                // Other modes than guide, versus and cartoon keep a ratio of 1: the fragment count
                // is taken off as it is.
                float dRate = 1;//模拟计算的升级比
                if(GameMgr.Instance.IsGuide){//指导模式下可调整的比值
                    dRate=1.2f; //120%，方便在指导模式下测试
                }
                // These mode checks come after the guide check, so versus or cartoon mode replaces
                // the guide ratio.
                if(GameMgr.Instance.currentMode==BattleType.VersusMode){//对战赛模式下可调整的比值
                    dRate=Config.MissileVersusModeParam;//120%
                }else if(GameMgr.Instance.currentMode==BattleType.CartoonMode){//故事宇宙模式下可调整的比值
                    dRate=1.5f;//150%
                }
                // Worked example: 6 fragments at ratio 1.5 take off 4; at ratio 1.2 they take off
                // 5.
                float re = Mathf.Round(missileNum / dRate);  //模拟计算的数值
                curCellScript.dataModel.CurPowerAnalog -= (int)re;
                if (curCellScript.dataModel.CurPowerAnalog < 0) {
                    curCellScript.dataModel.CurPowerAnalog = Mathf.Abs(curCellScript.dataModel.CurPowerAnalog);//ClientModel: 客户端临时变更的归属，只用来显示玩家操作的数据反馈
                    //检测到收到的数据从0降下来时归属要改变==解决变一次后无法变第二次的问题
                    curCellScript.dataModel.IsOwnerChangeAnalog=true;
                    if (GameMgr.Instance.IsGuide) {
                        curCellScript.dataModel.OwnerId=attackplayer.PlayerID;
                        GuideControl.Instance.AttackResult(curCellScript.dataModel.id);//客户端归属改变
                    }
                }
            }

            //数值显示
            curCellScript.numText.text =Mathf.Round(curCellScript.dataModel.CurPowerAnalog)+"";
            // Refreshes the display once each time the model owner differs from the last recorded
            // one, then records the new owner.
            if (curCellScript.dataModel.CurOwnerIDAnalog != curCellScript.dataModel.OwnerId) {
                //****设置显示属性+准备模拟计算前的属性切换*****
                curCellScript.SetClientAnalogInfo ();//每在碰撞处检测到归属改变就进行一次
                curCellScript.dataModel.CurOwnerIDAnalog = curCellScript.dataModel.OwnerId;
            }
        }
		// The last fragment returns the number and the border colour to the server state.
		if (curIdx == CurAttackMissileCount && uiTargetId == curCellScript.dataModel.id) {//最后一个碎片完成后更新界面状态
            curCellScript.dataModel.IsClientAnalog = false;//界面还原成服务器的数值
            curCellScript.numText.text = Mathf.Round(targetScript.dataModel.CurPower)+"";
            curCellScript.ChangeColor ();//设置外边框颜色
        }
    }
}
