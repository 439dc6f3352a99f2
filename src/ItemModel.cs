/*
 * Holds client-side models for a player's items, players, voice messages, spheres and sphere
 * clones. Server protocol structs and values from Lua calls fill these models, and their property
 * setters emit events or refresh views as side effects. SphereModel and PlayerModel are linked:
 * setting a sphere's OwnerId moves the sphere into the matching player's dictionary and list, and
 * that changes the player's sphere count and power total. PlayerModel.Player is a lazily created
 * static that stands for the local player, and many setters compare against it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家道具数据
/// </summary>
public class ItemModel
{
    public uint itemId;
    /// <summary>
    /// 道具数量
    /// </summary>
    public uint count;

    /// <summary>
    /// Stays 1 until ItemID is assigned; the ItemID setter then replaces it with the type returned
    /// by Lua.
    /// </summary>
    public uint itemType = 1;
    public ushort lv;
    uint grid;
    /// <summary>
    /// Derived only through the Grid setter, so writing grid or stateType directly leaves them out
    /// of step.
    /// </summary>
    public ItemState stateType;
    public ItemModel() { }
    /// <summary>
    /// 格子ID
    /// </summary>
    public uint Grid
    {
        get
        {
            return grid;
        }
        // Grid values 0 to 599 mark the item as Used (for example grid 12), and any higher value
        // marks it Have; since the type is uint, the lower bound check is always true.
        set
        {
            grid = value;
            if (value >= 0 && value <= 599)
            {
                stateType = ItemState.Used;
            }
            else
            {
                stateType = ItemState.Have;
            }
        }
    }
    /// <summary>
    /// 道具ID
    /// </summary>
    public uint ItemID
    {
        get { return itemId; }
        // Each assignment makes a Lua call to DataUtil.GetItemType and parses its first return
        // value with uint.Parse, so a non-numeric result throws FormatException.
        set
        {
            itemId = value;
            object[] obj = LuaManager.Instance.CallFunction("DataUtil.GetItemType", value);
            itemType = uint.Parse(obj[0].ToString());
        }
    }
    /// <summary>
    /// 登录时道具信息更新回调
    /// </summary>
    /// <param name="item"></param>
    public void UpdateInfo(Protocol.stItemInfo item)
    {
        // ItemID runs first so the Lua type lookup happens, and Grid goes through its setter so
        // stateType follows the slot.
        this.ItemID = item.m_uiItemId;
        this.count = item.m_uiCount;
        this.Grid = item.m_nGrid;
        this.lv = item.m_uiLevel;
    }
}
/// <summary>
/// 玩家数据
/// </summary>
public class PlayerModel
{
    /// <summary>
    ///玩家账户ID
    /// </summary>
    ulong accountId;
    /// <summary>
    /// 玩家ID
    /// </summary>
    ulong playerId;
    /// <summary>
    /// 玩家名字
    /// </summary>
    string name;
    /// <summary>
    /// 玩家速度
    /// </summary>
    uint speed;
    /// <summary>
    /// 玩家等级
    /// </summary>
    ushort lv;
    /// <summary>
    /// Keeps the level held before the last LV assignment; the LV setter also uses it to detect a
    /// level-up.
    /// </summary>
    public ushort preLv;
    /// <summary>
    /// 玩家当前血量
    /// </summary>
    uint hp;
    /// <summary>
    /// 玩家颜色
    /// </summary>
    public Color color;
    /// <summary>
    /// 玩家属于哪个方种族
    /// </summary>
    public uint index;
    /// <summary>
    /// 玩家属于哪个组label
    /// </summary>
    public uint label;
    public Color TeamColor;

    /// <summary>
    /// roomId
    /// </summary>
    ulong roomId;

    /// <summary>
    /// 开始游戏时间
    /// </summary>
    public ulong roomTime;
    /// <summary>
    /// 角色当前经验
    /// </summary>
    public uint exp;
    /// <summary>
    /// maxExp is set to 0 on every LV change.
    /// </summary>
    public uint preExp;
    public uint maxExp;
    /// <summary>
    /// 今日兑换等级
    /// </summary>
    public uint todayExp;
    /// <summary>
    /// 今日兑换等级最大值
    /// </summary>
    public uint todayMaxExp;
    /// <summary>
    /// 杯子
    /// </summary>
    public uint cupNum;
    /// <summary>
    /// 周杯子
    /// </summary>
    public int weekCupNum;
    /// <summary>
    /// 段位
    /// </summary>
    public uint segMent = 1;
    public uint preSegMent = 1;
    /// <summary>
    /// 皮肤ID
    /// </summary>
    public uint skinID;
    /// <summary>
    /// 武器ID
    /// </summary>
    public uint weaponID;
    /// <summary>
    /// 头像ID
    /// </summary>
    public uint headID;
    /// <summary>
    /// 金币
    /// </summary>
    public uint gold;
    /// <summary>
    /// 钻石
    /// </summary>
    public uint diamond;
    /// <summary>
    /// 新手ID
    /// </summary>
    uint guideID;
    /// <summary>
    /// Player拥有的spheres;
    /// </summary>
    Dictionary<uint, SphereModel> DicSpheres = new Dictionary<uint, SphereModel>();
    /// <summary>
    /// Gets the same SphereModel instances that AddSphere puts in DicSpheres, in the order they
    /// were added; GetList hands out this list itself.
    /// </summary>
    List<SphereModel> ListSpheres = new List<SphereModel>();
    /// <summary>
    /// Total porwer of player;
    /// </summary>
    int totalSphere = 0;

    string sessionId;

    uint _score;

    bool isSelf;

    /// <summary>
    /// 当前能量值
    /// </summary>
    uint curSphereNum = 0;

    /// <summary>
    /// Rank entries ordered with the local player's team first, each team sorted; it is rebuilt by
    /// InitRankData.
    /// </summary>
    List<Protocol.stPlayerRankInfo> ListRank = new List<Protocol.stPlayerRankInfo>();
    /// <summary>
    /// A copy of the full rank input, filled and sorted only in Galaxy mode; GetRankById reads
    /// positions from it.
    /// </summary>
    List<Protocol.stPlayerRankInfo> ListRankByCellNum = new List<Protocol.stPlayerRankInfo>();

    public string colorName = string.Empty;

    public uint GuideID
    {
        get { return guideID; }
        set { guideID = value; }
    }
    public ushort LV
    {
        get { return lv; }
        // Every assignment fires Level_Change. LevelUp and the galaxy camera layer update happen
        // only when the level rises and this model is the local player. Example: 3 to 4 emits
        // LevelUp, and the layer then comes from DataUtil.GetGalaxyLayerByLv(4).
        set
        {
            preLv = lv;
            lv = value;
            maxExp = 0;
            EventDispatcher.Instance.Emit("Level_Change");
            if (lv > 0 && lv > preLv)
            {
                // For other players this return skips the preLv adjustment below, so their preLv
                // keeps the old value.
                if (playerId != PlayerModel.Player.playerId)
                    return;
                EventDispatcher.Instance.Emit("LevelUp", true);
                object[] objs = LuaManager.Instance.CallFunction("DataUtil.GetGalaxyLayerByLv", lv);
                galaxyDataMgr.Instance.GalaxyCameraLayer = int.Parse(objs[0].ToString());
            }
            // After a first assignment from 0, preLv is set to the new level; from then on it
            // holds the earlier level.
            preLv = preLv == 0 ? lv : preLv;
        }
    }
    public ulong RoomId
    {
        get { return roomId; }
        set { roomId = value; }
    }
    public string Name
    {
        get { return name; }
    }
    public uint HeadID
    {
        get { return headID; }
        // Every assignment emits ChangeHeadIcon, even when the value has not changed.
        set
        {
            headID = value;
            EventDispatcher.Instance.Emit("ChangeHeadIcon");
        }
    }
    public ulong PlayerID
    {
        get { return playerId; }
        set { playerId = value; }
    }
    public uint Label
    {
        get { return label; }
    }

    /// <summary>
    /// Player powered by all spheres owned;
    /// </summary>
    public int TotalSphere
    {
        get { return totalSphere; }
        // Only changes to the local player's model emit Player_Power_Update. AddSphere and
        // RemoveSphere drive this value with ++ and --.
        set
        {
            totalSphere = value;
            if (PlayerID == Player.PlayerID)
            {
                EventDispatcher.Instance.Emit("Player_Power_Update");
            }
        }
    }
    static PlayerModel _player = null;
    /// <summary>
    /// Created the first time it is read, if nothing was assigned before; assigning null makes the
    /// next read create a fresh, empty model.
    /// </summary>
    public static PlayerModel Player
    {
        get
        {
            if (_player == null)
            {
                _player = new PlayerModel();
            }
            return _player;
        }
        set
        {
            _player= value;
        }
    }

    /// <summary>
    /// Score of player
    /// </summary>
    public uint Score
    {
        get { return _score; }
        // The setter adds the assigned value to the running total instead of replacing it.
        // Assigning 10 and then 5 gives 15; only ClearAllData resets it to 0.
        set { _score += value; }
    }
    /// <summary>
    /// is the player's self
    /// </summary>
    public bool IsSelf
    {
        get { return isSelf; }
        set { isSelf = value; }
    }

    public List<SphereModel> GetList()
    {
        return ListSpheres;
    }
    /// <summary>
    /// Add new sphere owned
    /// </summary>
    /// <param name="id"></param>
    public void AddSphere(SphereModel model)
    {
        if (!DicSpheres.ContainsKey(model.id))
        {
            DicSpheres.Add(model.id, model);
        }
        else
        {
            SphereModel s = DicSpheres[model.id];
            s.UpdateInfo(model);            return;

        }
        ListSpheres.Add(model);

        if (model.playType != 0)
            TotalSphere++;
    }
    /// <summary>
    /// Remove sphere from list
    /// </summary>
    /// <param name="id"></param>
    public void RemoveSphere(uint id)
    {
        // TotalSphere goes down only when the id is in the dictionary and the stored sphere has a
        // non-zero playType, which mirrors the increment in AddSphere.
        SphereModel s = null;
        if (DicSpheres.ContainsKey(id))
        {
            s = DicSpheres[id];
            if (s != null && s.playType != 0)
                TotalSphere--;
            DicSpheres.Remove(id);
        }
        // The list is walked backwards so that removing an element does not shift entries that
        // have not been checked yet.
        for (int i = ListSpheres.Count - 1; i >= 0; i--)
        {
            if (ListSpheres[i].id == id)
                ListSpheres.Remove(ListSpheres[i]);
        }
    }

    public void UpdateSphere(Protocol.stCellEntity info)
    {
        // Applies the server state to the dictionary entry and to each list entry with the same
        // id.
        if (DicSpheres.ContainsKey(info.uiEntityId))
        {
            DicSpheres[info.uiEntityId].UpdateInfo(info);
        }
        for (int i = 0; i < ListSpheres.Count; i++)
        {
            if (ListSpheres[i].id == info.uiEntityId)
            {
                ListSpheres[i].UpdateInfo(info);
            }
        }
    }
    /// <summary>
    /// Writes to the static local player rather than to this instance. Each value is the first
    /// return of a Lua PlayerManager getter, parsed into its type. PlayerID is set before LV so
    /// that the level check inside LV compares the right ids.
    /// </summary>
    public void InitPlayerData()
    {
        Player.accountId = ulong.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetAccountID")[0].ToString());
        Player.PlayerID= ulong.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetPlayerID")[0].ToString());
        Player.exp = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetExp")[0].ToString());
        Player.HeadID = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetHeadID")[0].ToString());
        Player.LV = ushort.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetLv")[0].ToString());
        Player.name = LuaManager.Instance.CallFunction("PlayerManager.GetName")[0].ToString();
        Player.RoomId = ulong.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetRoomID")[0].ToString());
        Player.roomTime = ulong.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetRoomTime")[0].ToString());
        Player.todayExp = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetTodayExp")[0].ToString());
        Player.todayMaxExp = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetTodayMaxExp")[0].ToString());
        Player.cupNum = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetCupNum")[0].ToString());
        Player.weekCupNum = int.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetWeekCupNum")[0].ToString());
        Player.weaponID = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetWeaponID")[0].ToString());
        Player.gold = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetGold")[0].ToString());
        Player.diamond = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetDiamond")[0].ToString());
    }
    /// <summary>
    /// Reloads the head id from Lua; the setter then emits ChangeHeadIcon.
    /// </summary>
    public void UpHeadIDChange()
    {
        Player.HeadID = uint.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetHeadID")[0].ToString());
    }
    /// <summary>
    /// Reloads the level from Lua through the LV setter, so level-change events fire.
    /// </summary>
    public void UpLvChange()
    {
        Player.LV = ushort.Parse(LuaManager.Instance.CallFunction("PlayerManager.GetLv")[0].ToString());
    }
    /// <summary>
    /// Index (faction) is set before label, which is computed from it. The palette is Config.Color1
    /// for label 1 and Config.Color2 otherwise. On the local player's team, the local player gets
    /// colors[0] and teammates get colors[1]. Players on the other team get colors[1] of their own
    /// palette.
    /// </summary>
    public void UpdateInfo(Protocol.stBaseAvatarInfo info)
    {
        this.PlayerID = info.uiPlayerId;
        this.LV = (ushort)info.uiLevel;
        this.index = info.uiFaction;
        this.name = ConvertName(info.szName);
        this.skinID = info.uiClothesId;
        this.weaponID = info.uiWeaponId;
        this.HeadID = info.uiHeadId;
        this.label = (uint)Config.GetTeamLabel(index);
        this.color = DataConfig.Instance.GetTeamColor((int)info.uiFaction);
        Color[] colors = label == 1 ? Config.Color1 : Config.Color2;
        if (label == Player.Label)
        {
            TeamColor = this.PlayerID == Player.PlayerID ? colors[0] : colors[1];
        }
        else
        {
            TeamColor = colors[1];
        }
        colorName = DataConfig.Instance.GetColorName((int)info.uiFaction);
    }
    /// <summary>
    /// 获取玩家当前能量值
    /// </summary>
    public uint CurSphereNum
    {
        // Recomputed on every read as the sum of CurPower over the owned spheres in the
        // dictionary; the field only keeps the last sum.
        get
        {
            curSphereNum = 0;
            foreach (KeyValuePair<uint, SphereModel> k in DicSpheres)
            {
                curSphereNum += k.Value.CurPower;
            }
            return curSphereNum;
        }
    }
    /// <summary>
    /// Clear all
    /// </summary>
    public void ClearAllData()
    {
        // TotalSphere and the Galaxy rank copy are not reset here.
        DicSpheres.Clear();
        ListSpheres.Clear();
        ClearRankData();
        _score = 0;
    }
    public List<Protocol.stPlayerRankInfo> GetRankList()
    {
        return ListRank;
    }

    /// <summary>
    /// Clears the self flag and the combined rank list before rebuilding it. In Galaxy mode the raw
    /// input is also copied and sorted for GetRankById. Entries are split by Config.GetTeamLabel of
    /// their faction; each group is sorted, and the local player's team comes first.
    /// </summary>
    public void InitRankData(List<Protocol.stPlayerRankInfo> _list)
    {
        IsSelf = false;
        ClearRankData();
        if(GameMgr.Instance.currentMode==GameMode.Galaxy)
        {
            ListRankByCellNum.Clear();
            ListRankByCellNum.AddRange(_list);
            SortRank();
        }

        List<Protocol.stPlayerRankInfo> selfTeam = new List<Protocol.stPlayerRankInfo>();
        List<Protocol.stPlayerRankInfo> otherTeam = new List<Protocol.stPlayerRankInfo>();
        int teamLabel = 0;
        for (int i = 0; i < _list.Count; i++)
        {
            Protocol.stPlayerRankInfo info = _list[i];
            teamLabel = Config.GetTeamLabel((uint)info.faction);

            if (teamLabel == PlayerModel.Player.Label)
            {
                selfTeam.Add(info);
            }
            else
            {
                otherTeam.Add(info);
            }
        }

        // Sort uses the element type's default comparison, so the order comes from
        // stPlayerRankInfo.
        selfTeam.Sort();
        otherTeam.Sort();
        ListRank.AddRange(selfTeam);
        ListRank.AddRange(otherTeam);
    }
    public void SortRank()
    {
        ListRankByCellNum.Sort();
    }
    public void ClearRankData()
    {
        ListRank.Clear();
    }
    /// <summary>
    /// Returns a 1-based position in the Galaxy ranking, for example 3 for the third entry, or 0
    /// when the id is not there or the list was not filled.
    /// </summary>
    public int GetRankById(ulong id)
    {
        for (int i = 0; i < ListRankByCellNum.Count; i++)
        {
            Protocol.stPlayerRankInfo info = ListRankByCellNum[i];
            if (info.uiOwnerId == id)
            {
                return i+1;
            }
        }
        return 0;
    }
    /// <summary>
    /// Searches the team-ordered ListRank, not the Galaxy list, and returns null when there is no
    /// match.
    /// </summary>
    public Protocol.stPlayerRankInfo GetRankInfoById(ulong id)
    {
        for (int i = 0; i < ListRank.Count; i++)
        {
            Protocol.stPlayerRankInfo info = ListRank[i];
            if (info.uiOwnerId == id)
            {
                return ListRank[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Splits at the first dash only. "12-Tom" gives "Tom", "a-b-c" gives "b-c", and a name without
    /// a dash comes back whole.
    /// </summary>
    public string ConvertName(string str)
    {
        if (str == string.Empty)
            return string.Empty;
        string[] arrStr=str.Split(new char[] { '-' }, 2);
        if (arrStr.Length==1)
            return arrStr[0];
        else
        return arrStr[1];
    }

    /// <summary>
    /// 获取能量球数量
    /// </summary>
    /// <returns></returns>
    public int GetSphereNum()
    {
        return DicSpheres.Count;
    }
}
/// <summary>
/// 语音模型
/// </summary>
public class SoundModel
{
    private string _sounder = string.Empty;
    public string soundID;
    public float soundVolume;
    public string soundText;
    public float soundTime;
    public SoundModel() { }
    /// <summary>
    /// Lazily created shared instance; the public constructor still allows separate copies.
    /// </summary>
    private static SoundModel _instance = null;
    public static SoundModel Instance
    {
        get
        { 
            if (_instance==null)
            {
                _instance=new SoundModel();
            }
            return _instance;
        }
    }
    public string Sounder
    {
        get
        {
            return _sounder;
        }
        set
        {
            _sounder = value;
        }
    }
    /// <summary>
    /// Despite the Get prefix, this and the methods below store the value passed in.
    /// </summary>
    public void GetSoundId(string id)
    {
        soundID = id;
    }

    public void GetSoundVolume(float volume)
    {
        soundVolume = volume;
    }
    /// <summary>
    /// Parses the duration text and rounds it up to a whole number. Example: "2.3" becomes 3. Text
    /// that cannot be parsed throws FormatException.
    /// </summary>
    public void GetSoundTime(string time)
    {
        soundTime=Mathf.CeilToInt(float.Parse(time));
    }

    public void GetSoundText(string str)
    {
        soundText = str;
    }
    /// <summary>
    /// When the file for soundID is not present, the call only starts a download and plays nothing;
    /// playback happens on a call made after the file exists.
    /// </summary>
    public void PlaySound()
    {
        if(!VoiceChat.voice.IsGCloudFileExist(soundID))
        {
            VoiceChat.voice.DownloadFile(soundID);
        }
        else
        {
            VoiceChat.voice.PlayVoice(soundID);
        }
    }
}
/// <summary>
/// 球属性
/// </summary>
public class SphereModel
{
    public uint id;
    ulong ownerId;
    /// <summary>
    /// Sphere种群 未必和OwnerId对应的Player一致
    /// </summary>
    public uint faction = 0;
    public Color color;
    /// <summary>
    /// 为毛不用Vector2
    /// </summary>
    public float x, y;
    /// <summary>
    /// Special Sphere Mark
    /// </summary>
    public uint playType;
    /// <summary>
    /// Current power
    /// </summary>
    public uint curPower;

    /// <summary>
    /// 当前实时能量值统计
    /// </summary>
    int curPowerAnalog;

    /// <summary>
    /// 是否客户端本地统计球数据
    /// </summary>
    bool isClientAnalog;

    /// <summary>
    /// 统计的球数据OwnerID
    /// </summary>
    ulong curOwnerIDAnalog;

    /// <summary>
    /// 是否开始统计球归属数据
    /// </summary>
    bool isOwnerChangeAnalog;

    /// <summary>
    /// beginPos and targetPos are in world units: UpdateInfo(stCellEntity) divides the server
    /// coordinates by 20.
    /// </summary>
    public Vector3 beginPos, targetPos;
    /// <summary>
    /// 目标球Id
    /// </summary>
    public uint targetId;
    /// <summary>
    /// 球皮肤ID
    /// </summary>
    public uint skinId;
    
    public uint score;

    /// <summary>
    /// Copied from the server in both UpdateInfo overloads; no code in this class reads them.
    /// </summary>
    public uint shield;
    public uint shieldMax;

    public ulong OwnerId
    {
        get { return ownerId; }
        // ChangeOwner runs first so that ownerId already holds the new value when the colour is
        // chosen. An owner of 0 uses the faction colour for -1. Only playType 4 takes the owner's
        // skin; other types are set to skin 0.
        set
        {
            ChangeOwner(value);
            if (ownerId == 0)
            {
                color = DataConfig.Instance.GetFactionColor(-1);
            }
            else
            {
                PlayerModel player = EntityManager.Instance.GetPlayer(ownerId);
                // An owner not registered yet leaves colour, faction and skin as they were.
                if (player != null)
                {
                    color= player.color;
                    faction = player.index;
                    skinId = (playType == 4) ? player.skinID : 0;
                }
                // The view is refreshed only for an owned sphere; setting the owner to 0 leaves it
                // unrefreshed.
                if (sphereScript!=null)
                {
                    sphereScript.CellBaseChange();
                }
            }
        }
    }
    /// <summary>
    /// Moves the sphere from the old owner's collections to the new owner's and does nothing when
    /// the owner is the same. Before EntityManager starts, the sphere's score is passed to the
    /// owner's Score, which adds it up, and the entity list is re-sorted.
    /// </summary>
    public virtual void ChangeOwner(ulong owner)
    {
        if (ownerId == owner)
        {
            return;
        }
        if (ownerId != 0)
        {
            PlayerModel oldP = EntityManager.Instance.GetPlayer(ownerId);
            if (oldP != null)
                oldP.RemoveSphere(id);
        }
        
        ownerId = owner;
        if (owner == PlayerModel.Player.PlayerID)
        {
            PlayerModel.Player.AddSphere(this);
            if (!EntityManager.Instance._isStart)
            {
                PlayerModel.Player.Score = this.score;
            }
            // In Competition mode outside the guide, when this is the first sphere the local
            // player owns, the camera is focused on the player.
            if (PlayerModel.Player.GetList().Count == 1 && GameMgr.Instance.curGameMode == GameMode.Competition && !GameMgr.Instance.IsGuide)
            {
                GameMgr.Instance.FocusSelfEvent();
            }
        }
        else
        {
            // If the new owner is not registered as a player, the sphere is not added to any
            // collection.
            PlayerModel pl = EntityManager.Instance.GetPlayer(owner);
            if (pl != null)
            {
                pl.AddSphere(this);
                if (!EntityManager.Instance._isStart)
                {
                    pl.Score = score;
                }
            }
        }
        if (!EntityManager.Instance._isStart)
        {
            EntityManager.Instance.Sort();
        }
    }

    public uint CurPower
    {
        get { return curPower; }
        // Each change refreshes the attached view, if there is one.
        set
        {
            curPower = value;
            if (sphereScript != null)
            {
                sphereScript.UpDateShow();
            }
        }
    }

    public int CurPowerAnalog  
    {
        get { return curPowerAnalog; }
        // Writes the curPower field directly, so the view is not refreshed; a negative value wraps
        // around when cast to uint.
        set 
        { 
            curPowerAnalog = value;
            curPower = (uint)curPowerAnalog;
        }
    }

    public bool IsClientAnalog
    {
        get { return isClientAnalog; }
        set { isClientAnalog = value; }
    }

    public ulong CurOwnerIDAnalog
    {
        get { return curOwnerIDAnalog; }
        set { curOwnerIDAnalog = value; }
    }

    public bool IsOwnerChangeAnalog
    {
        get { return isOwnerChangeAnalog; }
        set { isOwnerChangeAnalog = value; }
    }

    /// <summary>
    /// 球当前最大能量值
    /// </summary>
    private uint maxPower;

    public uint MaxPower
    {
        // Indexed by playType minus 1, so type 1 reads element 0. Update returns before this
        // getter runs for playType 0.
        get {
            return Config.SpherePowerArr[playType-1];
        }
    }

    /// <summary>
    /// playType is assigned before OwnerId because the owner setter picks the skin from playType,
    /// and AddSphere counts by it. Server coordinates are divided by 20; for example, x 200 becomes
    /// 10.
    /// </summary>
    public void UpdateInfo(Protocol.stCellEntity info)
    {
        id = info.uiEntityId;
        playType = info.uiCellType;
        OwnerId = info.uiOwnerId;
        targetId = info.uiTargetId;
        beginPos = new Vector3((float)info.curPos.x, (float)info.curPos.y) / 20;
        targetPos = new Vector3((float)info.destPos.x, (float)info.destPos.y) / 20;
        CurPower = info.uiCellNum;
        score = info.uiCellScore;
        shield = info.uiShield;
        shieldMax = info.uiShieldMax;
    }
    /// <summary>
    /// Copies another model field by field without changing the position scale; OwnerId and
    /// CurPower go through their setters, so ownership moves and the view refreshes.
    /// </summary>
    public void UpdateInfo(SphereModel model)
    {
        id = model.id;
        playType = model.playType;
        OwnerId = model.OwnerId;
        targetId = model.targetId;
        beginPos = model.beginPos;
        targetPos = model.targetPos;
        CurPower = model.CurPower;
        shield = model.shield;
        score = model.score;
        shieldMax = model.shieldMax;
    }
    /// <summary>
    /// Type 0 keeps scale 1. Other types divide their configured size by Config.standardSize; for
    /// example, a size of 120 with a standard of 60 gives scale 2.
    /// </summary>
    public float GetInitScale()
    {
        if (playType == 0)
            return 1;
        return (float)Config.SphereSizeArr[playType - 1] / Config.standardSize;
    }

    #region 分离生殖计算数值
    public CellRootView sphereScript;
    /// <summary>
    /// Fractional carry for Update, shared by growth and decay so that sub-unit time is not lost
    /// between frames.
    /// </summary>
    private float tempData;
    private uint temp;
    #endregion

    /// <summary>
    /// 计算自身数据
    /// </summary>
    public void Update()
    {
        // Unowned spheres and type 0 entries (attacks in flight) neither regenerate nor decay.
        if (ownerId == 0 || playType == 0)
            return;

        // Above the maximum, power drops by 1 per second; below it, power rises by 5 per second.
        // Only whole units are applied and the rest is carried over. Example: at deltaTime 0.05
        // growth adds 0.25 per frame, so every fourth frame adds 1. A long frame can step past the
        // maximum, and decay then brings power back down.
        if (curPower > MaxPower)
        {
            tempData += Time.deltaTime;
            temp = (uint)tempData;
            if (temp > 0)
            {
                tempData -= temp;
                CurPower -= temp;
            }
        }
        else if(curPower<MaxPower)
        {
            tempData += Time.deltaTime *5;
            temp = (uint)tempData;
            if (temp > 0)
            {
                tempData -= temp;
                CurPower += temp;
            }
        }
    }
}

/// <summary>
/// 克隆球数据模型
/// </summary>
public class SphereClone
{
    /// <summary>
    /// Plain data holder filled only through the constructor.
    /// </summary>
    public int cloneID;
    public int cloneMass;
    public Vector3 clonePos;

    public SphereClone(int _cloneID, int _cloneMass, Vector3 _clonePos)
    {
        cloneID = _cloneID;
        cloneMass = _cloneMass;
        clonePos = _clonePos;
    }
}
