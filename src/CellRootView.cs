/*
 * Drives one sphere on the battle map: it builds the sphere object, loads its level skin, shows
 * owner name and power, sizes its body and touch area from its maximum power, and launches missile
 * groups and incoming-attack lines. Create sets dataModel and id, then runs the setup steps inside
 * the ChangeSkin callback, because CellBaseChange, InitData and the select flag all use the skin
 * component, which exists only once the skin has loaded. Attacks run as coroutines that read
 * weapon data from Lua and take missiles from the asset pool, one per start point, stopping once
 * the entity manager pauses. Dashed lines toward this sphere are kept per attacking sphere in two
 * reference-counted maps, one for the local player's attacks and one for other players' attacks.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using TMPro;
using LuaInterface;

public class CellRootView : MonoBehaviour
{
	/// <summary>
	/// Parent of the loaded skin; its Collider2D becomes hitCollider in Awake, and it is scaled by
	/// the square root of MaxPower.
	/// </summary>
	public GameObject skinHandler;
    /// <summary>
    /// Touch and effect anchor, scaled like skinHandler but never from a power below 70; start and
    /// shield effects are parented under it.
    /// </summary>
    public GameObject touchNode;
    public CellSkinView skinComp;
    public TextMesh nameText;
    public TextMeshPro numText;
    /// <summary>
    /// Sphere data this view shows; set by Create and fetched again by id in UpDateShow.
    /// </summary>
    public SphereModel dataModel;
    /// <summary>
    /// Owner looked up from dataModel.OwnerId in CellBaseChange; it can be null, and the name and
    /// color paths check for that.
    /// </summary>
    public PlayerModel ownerData;
    [HideInInspector]
    public Collider2D hitCollider;
    /// <summary>
    /// Sphere index, used in the GameObject name and to fetch dataModel again.
    /// </summary>
    public uint id;
    /// <summary>
    /// Set only after an async skin load finishes; ChangeSkin compares against it to skip reloading
    /// the same level model.
    /// </summary>
    private string curSkinPath = null; //当前的皮肤
    private LevelManager levelManagerScript = null;
    private bool isMissileRotaFly = false;
    [HideInInspector]
    public bool isClientCalc = false;//针对引导关的客户端链接本地模拟

    /// <summary>
    /// Lines from other players' spheres aimed at a sphere the local player owns, keyed by
    /// attacking sphere id; each line carries a reference count.
    /// </summary>
    private Dictionary<ulong, DashedLine> _lineMap = new Dictionary<ulong, DashedLine>();
    /// <summary>
    /// Same as _lineMap, but for attacks sent by the local player.
    /// </summary>
    private Dictionary<ulong, DashedLine> _lineMapSelf = new Dictionary<ulong, DashedLine>();

    void Awake()
    {
        // Requires a scene object named LevelManagerC that carries a LevelManager.
        levelManagerScript = GameObject.Find("LevelManagerC").GetComponent<LevelManager>();
        hitCollider = skinHandler.GetComponent<Collider2D>();
    }

    public static CellRootView Create(uint _index, SphereModel data)
    {
        // Guide levels have no LevelManager instance, so their spheres go under the guide
        // manager's sphere node instead.
        GameObject parent = LevelManager.Instance == null ? LevelManager_Guide.Instance.sphereNode : LevelManager.Instance.sphereNode;
        GameObject _obj = GameMgr.Instance.GetSphereObj();
        _obj.transform.SetParent(parent.transform);
        _obj.transform.localScale = Vector3.one;
        _obj.gameObject.name = string.Format("Sphere_{0}", _index);
        CellRootView _sphereScript = _obj.GetComponent<CellRootView>();
        _sphereScript.dataModel = data;
        _sphereScript.id = _index;
        // These steps run when the skin is ready, which can be frames later, so the returned view
        // may not yet have skinComp, ownerData or its size set. Order matters: CellBaseChange sets
        // ownerData before InitData reads it, and createSelectFlag needs skinComp.selectFlag.
        _sphereScript.ChangeSkin(() =>
        {
            _sphereScript.CellBaseChange();
            _sphereScript.InitData();
            _sphereScript.SetSize();
            _sphereScript.SetPos(data.beginPos);
            _sphereScript.createSelectFlag(data);
        });
        return _sphereScript;
    }

    void createSelectFlag(SphereModel data)
    {
        DrawSelectCircle.Create(skinComp.selectFlag, data);
    }

    public void SetPos(Vector3 pos)
    {
        transform.position = pos;
    }

    public void InitData()
    {
        // Client-analog spheres get their name and color from SetClientAnalogInfo, so nothing
        // here, not even the power text, is updated for them.
        if (dataModel.IsClientAnalog) { return; }

        //玩家信息
        if (dataModel.OwnerId == 0)
        {
            SetNameText(string.Empty);
        }
        else
        {
            if (ownerData != null)
            {
                string _playerName = ownerData.Name;
                // A null name is replaced by a localized text only in versus mode; in other modes
                // it reaches SetNameText unchanged.
                if (_playerName == null && GameMgr.Instance.currentMode == BattleType.VersusMode)
                {
                    _playerName = LanguageMgr.Instance.GetText("CellRootView_BaseCompany");
                }

                //标志阵营
                if (dataModel.OwnerId == 1 && GameMgr.Instance.currentMode == BattleType.VersusMode)
                {
                    // In versus mode, spheres owned by ids 1 and 2 record themselves as the two
                    // teams' base camps; if several exist, the last one initialized is kept.
                    EntityManager.Instance.Team1BaseCampID = dataModel.id;
                }
                else if (dataModel.OwnerId == 2 && GameMgr.Instance.currentMode == BattleType.VersusMode)
                {
                    EntityManager.Instance.Team2BaseCampID = dataModel.id;
                }
                // An empty but non-null name falls back to the player id as text.
                if (_playerName == string.Empty)
                {
                    _playerName = ownerData.PlayerID + "";
                }
                SetNameText(_playerName);
            }
            else
            {
                SampleDebuger.LogWarning("球的拥有者不存在：  id = " + dataModel.OwnerId);
                SetNameText(string.Empty);
            }
        }

        if (IsMine())
        {
            // In Reset mode the flag is set, so the start effect counts as already played.
            if (GameMgr.Instance.curGameMode == GameType.Reset)
            {
                GameMgr.Instance.isStartFx = true;
            }

            // In Guide mode the first of the local player's spheres to reach this point plays the
            // start effect twice, once now and once 0.15 s later from PlayStartFX. SetStartFx sets
            // isStartFx, so later spheres skip this branch.
            if (GameMgr.Instance.curGameMode == GameType.Guide && !GameMgr.Instance.isStartFx)
            {
                SetStartFx(touchNode.transform);

                StartCoroutine(PlayStartFX());

            }
        }
        // Runs for every non-analog sphere, whoever owns it.
        UpdatePower();
    }

    IEnumerator PlayStartFX()
    {
        yield return new WaitForSeconds(0.15f);
        SetStartFx(touchNode.transform);
    }

    public void SetStartFx(Transform parentTs)
    {
        // Setting the flag here is what keeps other spheres from starting the effect again in
        // InitData.
        GameMgr.Instance.isStartFx = true;
        string prefabPath = "Effect/ChuShengTeXiao/Prefab/TX_KaiJu";
        GameObject prefab = AssetManager.Instance.GetEnityPrefab(prefabPath);
        GameObject startFx = GameObject.Instantiate(prefab);
        startFx.transform.SetParent(parentTs, false);
        startFx.transform.localPosition = new Vector3(0f, 0f, -1f);
    }

    /// <summary>
    /// Name and color setup for client-analog spheres, which InitData and ChangeColor skip; unlike
    /// InitData it neither records base camps nor falls back to the player id for an empty name.
    /// </summary>
    public void SetClientAnalogInfo()
    {
        if (dataModel.OwnerId == 0)
        {
            SetNameText(string.Empty);
        }
        else
        {
            if (ownerData != null)
            {
                string _playerName = ownerData.Name;
                if (_playerName == null && GameMgr.Instance.currentMode == BattleType.VersusMode)
                {
                    _playerName = LanguageMgr.Instance.GetText("CellRootView_BaseCompany");
                }
                SetNameText(_playerName);
            }
            else
            {
                SampleDebuger.LogWarning("球的拥有者不存在：  id = " + dataModel.OwnerId);
                SetNameText(string.Empty);
            }
        }

        if (skinComp != null)
        {
            if (ownerData != null)
            {
                // Skin ids 0 and 30010010 use the plain color sprite for the owner's index; any
                // other id loads that skin model with the owner's label. ChangeColor applies the
                // same rule.
                if (dataModel.skinId == 0 || dataModel.skinId == 30010010u)
                    skinComp.SetColor((int)ownerData.index);
                else
                    skinComp.ChangeModel((int)dataModel.skinId, (int)ownerData.Label);
            }
            else if (ownerData == null)
            {
                skinComp.SetColor(0);
            }
        }
    }

    public void CellBaseChange()
    {
        // Reads the owner again, so calling this after an ownership change updates both the name
        // source and the color.
        ownerData = EntityManager.Instance.GetPlayer(dataModel.OwnerId);
        ChangeColor();
    }

    public void SetSize()
    {
        // Sizes grow with the square root of MaxPower, so area grows linearly. Example: MaxPower
        // 100 gives factor 10 and a skin scale of 1.595; MaxPower 49 gives a skin factor of 7 but
        // a touch factor of sqrt(70), about 8.37.
        uint _power = dataModel.MaxPower;
        float _baseScale = 0.1595f;
        Vector3 defaultScale = _baseScale * Vector3.one;
        float _scale = Mathf.Sqrt(_power);
        skinHandler.transform.localScale = _scale * defaultScale;
        // Clamp lifts powers below 70 to 70 and leaves larger ones unchanged, because the upper
        // bound is the power itself.
        touchNode.transform.localScale = Mathf.Sqrt(Mathf.Clamp(_power, 70, _power)) * defaultScale;
        // Name height per level comes from NameTextSizeArr, indexed from playType 1, times the
        // same square-root factor.
        nameText.transform.localPosition = new Vector3(0, Config.NameTextSizeArr[dataModel.playType - 1] * _scale, 0);
    }

    /// <summary>
    /// A new skin path is loaded before cb runs; if the path is unchanged, the skin is kept and cb
    /// runs at once.
    /// </summary>
    public void ChangeSkin(System.Action cb)
    {
        // The skin depends only on playType, so a call with an unchanged level keeps the current
        // model.
        string path = "star01/Model_lv" + dataModel.playType;
        if (curSkinPath != path)
        {
            // The old skin is destroyed before loading, so skinComp stays null until the callback
            // runs.
            RemoveSkin();
            AssetManager.Instance.GetEntityPrefabAsync("Cell/Skin/" + path, (GameObject prefab) =>
            {
                var _skinObj = Instantiate(prefab);
                _skinObj.transform.SetParent(skinHandler.transform, false);
                skinComp = _skinObj.GetComponent<CellSkinView>();
                RotaMissileView rotaView = _skinObj.GetComponent<RotaMissileView>();
                // Rotating-missile skins get a back-reference to this view.
                if (rotaView != null) rotaView.cellRootScript = this;
                curSkinPath = path;
                cb();
            });
        }
        else
        {
            cb();
        }
    }

    public void ChangeColor()
    {
        if (skinComp != null)
        {
            // Client-analog spheres keep the coloring set by SetClientAnalogInfo.
            if (dataModel.IsClientAnalog) { return; }
            if (ownerData != null)
            {
                if (dataModel.skinId == 0 || dataModel.skinId == 30010010u)
                    skinComp.SetColor((int)ownerData.index);
                else
                    skinComp.ChangeModel((int)dataModel.skinId, (int)ownerData.Label);
            }
            else if (ownerData == null)
            {
                // Without an owner the sphere takes color index 0.
                skinComp.SetColor(0);
            }
        }
    }

    void RemoveSkin()
    {
        if (skinComp != null)
        {
            Destroy(skinComp.gameObject);
            skinComp = null;
        }
    }

    void UpdatePower()
    {
        // Shown rounded to the nearest whole number.
        numText.text = "" + Mathf.Round(dataModel.CurPower);
    }


    public void SetCurPower(uint uiPower)
    {
        // Adds to the current power rather than setting it, and does not refresh the text;
        // UpdatePower, through InitData, does that.
        dataModel.CurPower += uiPower;
    }

    /// <summary>
    /// The text depends on the owner. The local player's spheres use the self format with the
    /// localized 'my' text and rename this GameObject to self. Enemies and friends get a localized
    /// prefix before name. Any other player type, or no owner, leaves the label empty, whatever
    /// name is passed.
    /// </summary>
    private void SetNameText(string name = "")
    {
        string _name = string.Empty;
        if (ownerData != null)
        {
            ////self
            if (ownerData.PlayerID == PlayerModel.Player.PlayerID)
            {
                _name = string.Format(LanguageMgr.Instance.GetText("CellRootView_NameTextSelf"), LanguageMgr.Instance.GetText("CellRootView_NameTextMy"), name);
                gameObject.name = "self";
            }
            else
            {
                if (EntityManager.Instance.GetPlayerType(ownerData.PlayerID) == PlayerType.Enemy)
                {
                    _name = LanguageMgr.Instance.GetText("CellRootView_NameTextEnemy") + name;
                }
                else if (EntityManager.Instance.GetPlayerType(ownerData.PlayerID) == PlayerType.Friend)
                {
                    _name = LanguageMgr.Instance.GetText("CellRootView_NameTextFriend") + name;

                }
            }
        }
        nameText.text = _name;
    }

    /// <summary>
    /// Nothing is launched for zero units or an unknown owner. Weapon type 0 uses the level-1 model
    /// of the first entry in missleSkins; other types ask Lua for a prefab path, which stays empty
    /// if Lua returns nothing.
    /// </summary>
    public void ShowAttack(Protocol.stCellEntity info)
    {
        if (info.uiCellNum > 0 && ownerData != null)
        {
            int weaponType = 0;
            object[] obj = LuaManager.Instance.CallFunction("DataUtil.GetMissileType", ownerData.weaponID);
            if ( obj[0] != null )
            {
                weaponType = int.Parse(obj[0].ToString());
            }

            string weaponPrefab = "";
            if ( weaponType == 0 )
            {
                weaponPrefab = "Missle/" + DataConfig.Instance.missleSkins[0] + "/Model_lv1";
            }
            else
            {
                object[] obj2 = LuaManager.Instance.CallFunction("DataUtil.GetMissilePrefab", ownerData.weaponID);
                if (obj2[0] != null)
                {
                    weaponPrefab = obj2[0].ToString();
                }
            }

            // Config.IsClientAnalogFlag selects the emitter that splits units across missiles
            // using Lua's missile count tables.
            if (Config.IsClientAnalogFlag)
            {
                StartCoroutine(_emitMissileGroupAnalog(info, weaponPrefab));
            }
            else
            {
                StartCoroutine(_emitMissileGroup(info, weaponPrefab));
            }
        }
    }

    IEnumerator _emitMissileGroup(Protocol.stCellEntity info, string path)
    {
        // Pause is checked before starting and before each missile, so a pause partway through
        // stops the remaining missiles.
        if (EntityManager.Instance.Pause) { yield break; }
        var targetComp = EntityManager.Instance.GetSphere(info.uiTargetId).sphereScript;
        int reducePower = (int)info.uiCellNum;
        // One missile per two units, rounded up and capped at 10: 7 units give (7+1)/2 = 4
        // missiles, and 25 units give 13, clamped to 10.
        int num = Mathf.Clamp((reducePower + 1)/2, 0, 10);
        Vector3 targetPos = targetComp.transform.position;
        Vector3 direction = targetPos - this.transform.position;
        Quaternion rot = Quaternion.Euler(0, 0, -90);
        // Rotating the direction to the target by -90 degrees around z gives the sideways axis
        // along which start points spread the missiles.
        Vector3 rightDir = (rot * direction).normalized;
        Color missileColor = EntityManager.Instance.GetPlayer(info.uiOwnerId).color;
        float _attrSpeed = float.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetAttr_Speed")[0].ToString());
        // Speed scales Config.MissileSpeedParam by the player's speed attribute from Lua.
        float _speed = Config.MissileSpeedParam * _attrSpeed;
        int weaponType = 0;
        object[] obj = LuaManager.Instance.CallFunction("DataUtil.GetMissileType", ownerData.weaponID);
        if (obj[0] != null)
        {
            weaponType = int.Parse(obj[0].ToString());
        }
        object[] objScale = LuaManager.Instance.CallFunction("DataUtil.GetMissileScale", ownerData.weaponID);
        float missileScale = 1.0f;
        if (objScale[0] != null)
        {
            missileScale = float.Parse(objScale[0].ToString());
        }

        for (int j = 0; j < num; ++j)
        {
            if (EntityManager.Instance.Pause) { break; }
            // Missile j starts startPoints[j].x * 0.13 units sideways, and the next missile waits
            // startPoints[j].y seconds, so startPoints needs at least as many entries as there are
            // missiles.
            Vector3 offset = Config.startPoints[j].x * 0.13f * rightDir;
            float delay = Config.startPoints[j].y;

            GameObject newMissile = AssetManager.Instance.GetEnityFromPool(path);
            newMissile.transform.position = this.gameObject.transform.position + offset;
            Missile missileComp = newMissile.GetComponent<Missile>();
            missileComp.targetPos = targetPos;
            missileComp.color = missileColor;
            missileComp.uiOwnerId = info.uiOwnerId;
            missileComp.uiTargetId = info.uiTargetId;
            missileComp.attackScript = this;
            missileComp.targetScript = targetComp;
            missileComp.curIdx = j;
            missileComp.missileSpeed = _speed;
            missileComp.missileScale = missileScale;
            missileComp.SetSizeRandom();
            if (weaponType == 0)
            {
                // Default-type missiles get the owner-colored icon, which is loaded
                // asynchronously.
                setNormalMissileImg(missileComp.colorFlags);
            }

            ulong ownerid_invader = EntityManager.Instance.GetSphere(info.uiInvaderId).OwnerId;
            ulong ownerid_target = EntityManager.Instance.GetSphere(info.uiTargetId).OwnerId;
            missileComp.Reset();
            yield return new WaitForSeconds(delay);

        }
    }

    IEnumerator _emitMissileGroupAnalog(Protocol.stCellEntity info, string path)
    {
        if (EntityManager.Instance.Pause) { yield break; }
        var targetComp = EntityManager.Instance.GetSphere(info.uiTargetId).sphereScript;
        int reducePower = (int)info.uiCellNum;
        int num = 0;

        // GetMissileData must run first, because GetMissileNum and GetMissileList read what it
        // computed for reducePower.
        LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileData", reducePower);
        object[] objNum = LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileNum");
        if (objNum[0] != null)
        {
            num = int.Parse(objNum[0].ToString());
        }

        int _addNum = 0;
        int _addIdx = 0;
        // Units above 120 are shared out evenly: the whole part of the share is added to every
        // missile, and the units left over give one extra unit each to that many leading missiles.
        if (reducePower > Config.MissileMaxCount)
        {
            // Example: 7 units over the cap with 3 missiles gives _addNum 2 and _addIdx 1, so
            // missile 1 gets its list value plus 3, and missiles 2 and 3 get plus 2.
            _addNum = (reducePower - Config.MissileMaxCount) / num;
            _addIdx = (reducePower - Config.MissileMaxCount) % num;
        }

        object[] objAttr = LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileList");
        LuaTable _missileNumList = objAttr[0] as LuaTable;

        Vector3 targetPos = targetComp.transform.position;
        Vector3 direction = targetPos - this.transform.position;
        Quaternion rot = Quaternion.Euler(0, 0, -90);
        Vector3 rightDir = (rot * direction).normalized;
        Color missileColor = EntityManager.Instance.GetPlayer(info.uiOwnerId).color;

        Vector3 _offset = Config.startPoints[num - 1].x * 0.13f * rightDir;
        float _dist = Vector3.Distance(targetComp.transform.position, this.transform.position);
        float _dist1 = Vector3.Distance(targetComp.transform.position, this.gameObject.transform.position + _offset);
        Vector3 _size = targetComp.hitCollider.GetComponent<CircleCollider2D>().bounds.size;
        float _r = _size.x / 2;

        float _attrSpeed = float.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetAttr_Speed")[0].ToString());
        // Every missile in this group flies at Config.MissileSpeedParam_Guide.
        float _speed = Config.MissileSpeedParam_Guide;

        for (int j = 0; j < num; ++j)
        {
            if (EntityManager.Instance.Pause) { break; }
            // The Lua list is 1-based, hence j + 1.
            int _missilenum = int.Parse(_missileNumList[j + 1].ToString()) + _addNum;
            if (_addIdx > 0)
            {
                // _count is the 1-based missile number, compared with the leftover count.
                int _count = j + 1;
                if (_count <= _addIdx)
                {
                    _missilenum = _missilenum + 1;
                }
            }
            Vector3 offset = Config.startPoints[j].x * 0.13f * rightDir;
            float delay = Config.startPoints[j].y;

            GameObject newMissile = AssetManager.Instance.GetEnityFromPool(path);
            newMissile.transform.position = this.gameObject.transform.position + offset;
            Missile missileComp = newMissile.GetComponent<Missile>();
            missileComp.targetPos = targetPos;
            missileComp.color = missileColor;
            missileComp.uiOwnerId = info.uiOwnerId;
            missileComp.uiTargetId = info.uiTargetId;
            missileComp.attackScript = this;
            missileComp.targetScript = targetComp;
            missileComp.missileSpeed = _speed;
            missileComp.curIdx = j;
            missileComp.missileNum = _missilenum;
            // CurAttackMissileCount holds the index of the group's last missile.
            missileComp.CurAttackMissileCount = num - 1;
            object[] objScale = LuaManager.Instance.CallFunction("DataUtil.GetMissileScale", ownerData.weaponID);
            if (objScale[0] != null)
            {
                missileComp.missileScale = float.Parse(objScale[0].ToString());
            }

            missileComp.SetSizeRandom();
            int weaponType = 0;
            object[] obj = LuaManager.Instance.CallFunction("DataUtil.GetMissileType", ownerData.weaponID);
            if (obj[0] != null)
            {
                weaponType = int.Parse(obj[0].ToString());
            }
            if (weaponType == 0)
            {
                setNormalMissileImg(missileComp.colorFlags);
            }
            else
            {
                object[] obj2 = LuaManager.Instance.CallFunction("DataUtil.GetMissilePrefab", ownerData.weaponID, 1);
                if (obj2[0] != null)
                {
                    string prefablPath = obj2[0].ToString();
                }
            }

            ulong ownerid_invader = EntityManager.Instance.GetSphere(info.uiInvaderId).OwnerId;
            ulong ownerid_target = EntityManager.Instance.GetSphere(info.uiTargetId).OwnerId;
            
            // An arrow is shown when the attacking sphere's owner is not the local player, the
            // target is the local player's sphere, and the attacker's label differs from the local
            // player's, so attacks from same-label players raise no arrow. The test runs per
            // missile, so showArrow is called once for each missile launched.
            if (ownerid_invader != PlayerModel.Player.PlayerID && ownerid_target == PlayerModel.Player.PlayerID && EntityManager.Instance.GetPlayer(ownerid_invader).Label != PlayerModel.Player.Label)
            {
                showArrow(info);
            }
            missileComp.Reset();
            yield return new WaitForSeconds(delay);
        }
    }

    void setNormalMissileImg(SpriteRenderer spriteRender)
    {
        // The icon choice uses the owner's index, or 0 if there is no owner.
        int curPlayer = 0;
        if (ownerData != null)
        {
            curPlayer = (int)ownerData.index;
        }

        object[] obj = LuaManager.Instance.CallFunction("DataUtil.GetMissileIcon", ownerData.weaponID, curPlayer);
        if (obj != null && obj[0] != null)
        {
            string iconName = obj[0].ToString();
            object[] obj2 = LuaManager.Instance.CallFunction("DataUtil.GetMissilePath", ownerData.weaponID);
            string iconPath = obj2[0].ToString();

            // The sprite is set when the async load returns, which can be after the missile has
            // been reset and launched.
            AssetManager.Instance.LoadSpriteAsync(iconPath, iconName, (Sprite sprite) =>
            {
                spriteRender.sprite = sprite;
            });
        }
    }

    private void showArrow(Protocol.stCellEntity info)
    {

        // Creates an arrow UI keyed by the target sphere id, giving it the open and close event
        // names, then emits the open event with the target's GameObject.
        uint targetId = info.uiTargetId;
        GameObject targetObj = EntityManager.Instance.GetSphere(targetId).sphereScript.gameObject;

        UIArrow.Create("openArrow_move_" + targetId, "close_arrow_" + targetId, targetId);
        EventDispatcher.Instance.Emit("openArrow_move_" + targetId, targetObj);

    }

    public void UpDateShow()
    {
        // Fetches the data model again by id, then reruns InitData, which also refreshes the power
        // text.
        dataModel = EntityManager.Instance.GetSphere(id);
        InitData();
    }

    public void Select()
    {
        // Needs the skin to be loaded; skinComp is null before the ChangeSkin callback runs.
        skinComp.SetSelected(true);
    }

    public void Deselect()
    {
        skinComp.SetSelected(false);
    }

    public bool IsMine()
    {
        return dataModel.OwnerId == PlayerModel.Player.PlayerID;
    }

    /// <summary>
    /// Draws or reuses a dashed line from the attacking sphere to this one. Attacks sent by the
    /// local player always get a line in _lineMapSelf; other attacks get one in _lineMap only if
    /// the target sphere belongs to the local player. A repeated attack from the same sphere
    /// increments the existing line's reference instead of drawing another line.
    /// </summary>
    public void BeTargeted(uint uiAttackID, ulong uiOwnerId, ulong uiTargetId)
    {
        if (EntityManager.Instance.Pause) { return; }
        Vector3 self_pos = this.transform.position;
        Vector3 att_pos = EntityManager.Instance.GetSphere(uiAttackID).sphereScript.transform.position;
        if (uiOwnerId == PlayerModel.Player.PlayerID)
        {
            if (_lineMapSelf.ContainsKey(uiAttackID))
            {
                if (_lineMapSelf[uiAttackID] != null)
                {
                    _lineMapSelf[uiAttackID].reference++;
                }
            }
            else
            {
                DashedLine _comp = DashedLine.InitDashedLine(att_pos, self_pos, true);
                _lineMapSelf.Add(uiAttackID, _comp);
            }
        }
        else
        {
            
            var _cell = EntityManager.Instance.GetSphere((uint)uiTargetId);
            bool _friFlag = false;
            if (_cell.OwnerId == PlayerModel.Player.PlayerID)
            {
                var _attacker = EntityManager.Instance.GetPlayer(uiOwnerId);
                // A friend line marks an attack from another player who shares the local player's
                // label.
                if (_attacker != null && _attacker.Label == PlayerModel.Player.Label && _attacker != PlayerModel.Player)
                {
                    _friFlag = true;
                }
                if (_lineMap.ContainsKey(uiAttackID))
                {
                if (_lineMap[uiAttackID] != null) 
                    {
                        _lineMap[uiAttackID].reference++;
                    }
                }
                else
                {
                    DashedLine _comp = DashedLine.InitDashedLine(att_pos, self_pos, false, _friFlag);
                    _lineMap.Add(uiAttackID, _comp);
                }
            }
        }
    }

    /// <summary>
    /// Releases one reference to the line from attacker cellId; at zero or below the line is
    /// destroyed and removed, so the next BeTargeted draws a fresh one. Callers must pass the
    /// attacker id and owner used in BeTargeted, so that the same map is chosen.
    /// </summary>
    public void BeAttacked(ulong ownerId, ulong cellId)
    {
        if (ownerId == PlayerModel.Player.PlayerID)
        {
            if (_lineMapSelf.ContainsKey(cellId))
            {
                _lineMapSelf[cellId].reference--;
                if (_lineMapSelf[cellId].reference <= 0)
                {
                    DashedLine _comp = _lineMapSelf[cellId];
                    _comp.DestroyLine();
                    _lineMapSelf.Remove(cellId);
                }
            }
        }
        else
        {
            if (_lineMap.ContainsKey(cellId))
            {
                _lineMap[cellId].reference--;
                if (_lineMap[cellId].reference <= 0)
                {
                    DashedLine _comp = _lineMap[cellId];
                    _comp.DestroyLine();
                    _lineMap.Remove(cellId);
                }
            }
        }
    }
}
