/*
 * Keeps the client's models of players and cells, keyed by id, and applies server updates to them.
 * Player lists fill Team1 and Team2 by label. Cell lists create SphereModel entries, attach them
 * to their owner's model and ask the scene's level manager to build views and lines.
 * Single-property notifications change a stored cell or react to room events, and the team score
 * totals decide the match result from the local player's side. ClearAllData resets the stores
 * between sessions.
 */
using System.Collections.Generic;
using Protocol;

public sealed class EntityManager
{
	static EntityManager _instance = null;
	public static EntityManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new EntityManager();
			}
			return _instance;
		}
	}
	
	#region 成员字段


	int totalScore_Team1;
	int totalScore_Team2;

	bool pause;

	public bool _isStart = true;

	uint team1basecampID;
	uint team2basecampID;

	/// <summary>
	/// Keyed by PlayerID. Dictionary.Add throws on a repeated key, so callers must add only ids not
	/// yet present.
	/// </summary>
	Dictionary<ulong, PlayerModel> DicPlayers = new Dictionary<ulong, PlayerModel>();

	public List<ulong> Team1 = new List<ulong>();
	public List<ulong> Team2 = new List<ulong>();

	Dictionary<ulong, PlayerModel> liveFriend = new Dictionary<ulong, PlayerModel>();//一直没死的玩家
	

	//细胞列表
	Dictionary<uint, SphereModel> DicSpheres = new Dictionary<uint, SphereModel>();
	#endregion

	#region 成员方法

	public Dictionary<ulong, PlayerModel> GetPlayers()
	{
		return DicPlayers;
	}
	/// <summary>
	/// Builds the model with label equal to the id and index 10 plus the id, so id 2 gets label 2
	/// and index 12 and joins Team2. Any id other than 1 or 2 gets a model but joins neither team.
	/// </summary>
	public void AddBoss(ulong i)
	{
		PlayerModel player = new PlayerModel ();
		player.PlayerID = i;
		player.label = (uint)i;
		player.index = 10 + (uint)i;
		DicPlayers.Add (player.PlayerID, player);
		if (i == 1) {
			Team1.Add(i);
		}
		if (i == 2) {
			Team2.Add(i);
		}
	}

	#region 属性
public int TotalScore_Team1
	{
		get { return totalScore_Team1; }
		set { totalScore_Team1 = value; }
	}
	
	public int TotalScore_Team2
	{
		get { return totalScore_Team2; }
		set { totalScore_Team2 = value; }
	}

	public bool Pause
	{
		get { return pause; }
		set { pause = value; }
	}
	#endregion

	/// <summary>
	/// GetPlayer returns null for an unknown id other than 1 or 2, and that null is stored as the
	/// value. A repeated id is ignored.
	/// </summary>
	public void AddLiveFriend(ulong id) {
		if (!liveFriend.ContainsKey (id)) {
			liveFriend.Add(id, GetPlayer(id));
		}
	}

	public void removeLiveFriend(ulong id) {
		if (liveFriend.ContainsKey (id)) {
			liveFriend.Remove(id);
		}
	}

	public int GetLivedNum() {
		return liveFriend.Count;
	}

	public uint Team1BaseCampID
	{
		get{ return team1basecampID; }
		set{ team1basecampID = value; }
	}
	
	public uint Team2BaseCampID
	{
		get{ return team2basecampID; }
		set{ team2basecampID = value; }
	}

	public Dictionary<uint, SphereModel> GetSpheres()
	{
		return DicSpheres;
	}

	#endregion 成员属性
	
	#region 成员方法

	/// <summary>
	/// Any id other than 1 or 2 that is not stored yields null.
	/// </summary>
	public PlayerModel GetPlayer(ulong id)
	{
		PlayerModel player = null;
		DicPlayers.TryGetValue(id, out player);
		// The first lookup of id 1 or 2 creates the entry and returns it.
		if (id == 1 || id == 2) {
				if (player == null) {
					AddBoss (id);
					player = DicPlayers[id];
				}
		}
		return player;
	}

	/// <summary>
	/// Label 1 joins Team1 and every other label joins Team2. From the tenth stored player on, each
	/// call marks every member of the local player's team (Team2 for label 2, else Team1) as live,
	/// and AddLiveFriend skips members already present.
	/// </summary>
	public void AddPlayer(PlayerModel pModel)
	{

		DicPlayers.Add(pModel.PlayerID, pModel);

		if (pModel.Label == 1) {
			Team1.Add(pModel.PlayerID);
		} else {
			Team2.Add(pModel.PlayerID);
		}

		if (DicPlayers.Count >=10) {
			List<ulong> list = PlayerModel.Player.Label == 2 ? Team2 : Team1;
			for(int i = 0;i < list.Count;i++)
				AddLiveFriend(list[i]);
		}
	}

	public void RemovePlayer(ulong id)
	{
		if (DicPlayers.ContainsKey(id))
		{
			DicPlayers.Remove(id);
		}
	}

	/// <summary>
	/// Known ids are updated in place. When the local player's own id is not stored yet, the shared
	/// PlayerModel.Player object itself is registered, so later lookups of that id return it.
	/// </summary>
	public void UpdatePlayer(List<stBaseAvatarInfo> pList)
	{
		for (int i = 0; i < pList.Count; ++i)
		{
			stBaseAvatarInfo info = pList[i];
			ulong player_id = info.uiPlayerId;

			if (DicPlayers.ContainsKey(player_id))
			{
				DicPlayers[player_id].UpdateInfo(info);
			}
			else if (info.uiPlayerId == PlayerModel.Player.PlayerID)
			{
				PlayerModel.Player.UpdateInfo(info);
				AddPlayer(PlayerModel.Player);
			}
			else
			{
				PlayerModel newPlayer = new PlayerModel();
				newPlayer.UpdateInfo(info);
				AddPlayer(newPlayer);
			}
		}
	}
	// sphere
	public SphereModel GetSphere(uint id) 
	{
		if (DicSpheres.ContainsKey(id)) {
			return DicSpheres[id];
		}
		return null;
	}

	/// <summary>
	/// Throws on an id already stored. UpdateSphere and UpdateSphere_Guide call it only for new
	/// ids, but UpdateMoveSpheres calls it for every non-zero cell type.
	/// </summary>
	public void AddSphere(SphereModel pModel)
	{
		DicSpheres.Add (pModel.id, pModel);
	}
	public void RemoveSphere(uint id)
	{
		if (DicSpheres.ContainsKey(id))	{
			DicSpheres.Remove(id);
		}
	}
	
	/// <summary>
	/// New cells take their data first, so their owner counts them by type; owner 0 means no owner. A
	/// non-zero cell type builds a view. Type 0 is shown as an attack on the invader cell's view.
	/// </summary>
	public void UpdateSphere(List<stCellEntity> sList)
	{
		for (int i = 0; i < sList.Count; ++i)
		{
			stCellEntity info = sList[i];
			uint sphere_id = info.uiEntityId;

			if (DicSpheres.ContainsKey(sphere_id)) {
				//已有细胞，更新细胞数据
				DicSpheres[sphere_id].UpdateInfo(info);

				// Only the local player's cells are also refreshed in that player's own cell list.
				if (info.uiOwnerId == PlayerModel.Player.PlayerID) {
					PlayerModel.Player.UpdateSphere(info);
				}
			} else {
				//新建细胞,  领地， 传送， 出生事件， 进入战斗
				SphereModel newSphere = new SphereModel();
				newSphere.id = info.uiEntityId;
				newSphere.UpdateInfo(info);
				if (info.uiOwnerId != 0) {
					if (info.uiOwnerId == PlayerModel.Player.PlayerID) {
						PlayerModel.Player.AddSphere(newSphere);
					} else {
						PlayerModel player = EntityManager.Instance.GetPlayer(info.uiOwnerId);
						if (player != null) {
							player.AddSphere(newSphere);
						}
					}
				}
				AddSphere(newSphere);
	
				//如果是生产出来的触发事件
				if (info.uiCellType != 0) {
					// Without a LevelManager no view is built; the remaining entries in sList are
					// still processed.
					if (LevelManager.Instance == null) {
						continue;
					}
					// Returns the model just added, the same object as newSphere.
					SphereModel model = GetSphere(newSphere.id);

					LevelManager.Instance.CreateSphere (newSphere.id, model);
					LevelManager.Instance.InitLineObject (newSphere.id);
					// A count of one means this is the local player's first cell, so the camera is
					// focused on it.
					if (newSphere.OwnerId == PlayerModel.Player.PlayerID && PlayerModel.Player.GetList().Count == 1) {
						GameMgr.Instance.FocusSelfEvent();
					}
				} else {
					SphereModel attackModel = GetSphere(info.uiInvaderId);
					if (attackModel != null && attackModel.sphereScript != null) {
						attackModel.sphereScript.ShowAttack(info);
					}
				}
			}
		}


	}
	

	/// <summary>
	/// Cell notifications go to ChangeSphereData and room notifications go to ChangeRoom. Any other
	/// type is ignored.
	/// </summary>
	public void ChangeData(G2CNotifyEntityInfo info)
	{
		if (info.byType == (int)BindType.Cell) {
			ChangeSphereData(info);
		} else if (info.byType == (int)BindType.Room) {
			ChangeRoom(info);
		}
	}

	/// <summary>
	/// An unknown entity id is ignored. Only owner, power and shield are written to the model, and
	/// the other listed properties leave it unchanged.
	/// </summary>
	public void ChangeSphereData(G2CNotifyEntityInfo info)
	{
		SphereModel model = GetSphere(info.uiEntityId);
		if (model == null)
		{
			return;
		}
		switch ((CellProperty)info.byIndex)
		{
			case CellProperty.OwnerId:
			{
				model.OwnerId = info.uiValue;
				break;
			}
			case CellProperty.MotorState:
			{
				break;
			}
			case CellProperty.TransitionId:
			{
				break;
			}
			case CellProperty.CurPosID:
			{
				break;
			}
			case CellProperty.CurPower:
			{
				model.CurPower = (uint)info.uiValue;
				break;
			}
			case CellProperty.Shield:
			{
				model.shield = (uint)info.uiValue;
				break;
			}
			case CellProperty.PassID:
			{
				break;
			}
			case CellProperty.CellType:
			{
				break;
			}
		default:
			break;
		}
	}

	/// <summary>
	/// Battle start clears the start and pause flags, replaces all open UI with the battle main
	/// screen and emits Battle_Started carrying the notification value.
	/// </summary>
	private void ChangeRoom (G2CNotifyEntityInfo info) {
		uint index = info.byIndex;
		if (index == (uint)EnumUpdateAvatarType.UpdateAvatarType_RoomBegin) { 	//开始战斗
			_isStart = false;
			Pause = false;
			SampleDebuger.LogGreen("Start Game!!!!");
			UGuiManager.Instance.CloseAll();
			UGuiManager.Instance.Open("Battle/UI_BattleMain");
			EventDispatcher.Instance.Emit("Battle_Started", new object[]{info.uiValue});
		} else if (index == (uint)EnumUpdateAvatarType.UpdateAvatarType_RoomCreateTime) { //更新人数
			EventDispatcher.Instance.Emit("UIMatchPlayer_Update", new object[]{info.uiValue});
		}
	}

	public void ClearAllPlayerData()
	{
		DicPlayers.Clear();
		PlayerModel.Player.ClearAllData();
	}

	public void ClearAllSphereData()
	{
		DicSpheres.Clear();
	}
	
	/// <summary>
	/// Sets _isStart back to true, the value it holds before the first battle-start notification.
	/// </summary>
	public void ClearAllData()
	{
		_isStart = true;
		ClearAllPlayerData();
		ClearAllSphereData();
	}

	/// <summary>
	/// Copies the pairs, sorts them by CurSphereNum descending with the higher PlayerID first on
	/// ties, then re-adds them to the cleared dictionary in that order. Example: ids 3, 7 and 2
	/// with 5, 5 and 8 cells are re-added as 2, 7, 3. The rank event is emitted even when there are
	/// no players.
	/// </summary>
	public void Sort() {
		//按细胞数量排行
		if (DicPlayers.Count > 0) {
			List<KeyValuePair<ulong, PlayerModel>> li =
				new List<KeyValuePair<ulong, PlayerModel>> (DicPlayers);
			li.Sort (delegate(KeyValuePair<ulong, PlayerModel> model1, KeyValuePair<ulong, PlayerModel> model2) {
				int tag = model2.Value.CurSphereNum.CompareTo (model1.Value.CurSphereNum);
				if (tag == 0) {
					tag = model2.Value.PlayerID.CompareTo (model1.Value.PlayerID);
				}
				return tag;
			});
			DicPlayers.Clear ();
			foreach (KeyValuePair<ulong, PlayerModel> pp in li) {
				DicPlayers.Add (pp.Key, pp.Value);
			}
		}
		EventDispatcher.Instance.Emit ("UI_UpdateMainRank");
	}

	//几缝排序
	public int vsSort(ulong id1, ulong id2) {

		int result = 0;
		PlayerModel model1 = GetPlayer (id1);
		PlayerModel model2 = GetPlayer (id2);

		return result;
	}

	/// <summary>
	/// 结果判断
	/// 
	/// </summary>
	/// <returns> 0 : 平手  1:己方胜利 2:敌方胜利
	public int Result_Vs() {
		// r is team 1's total minus team 2's. A positive r is a win for a label-1 local player and
		// a loss for any other label. Example: 30 to 25 with local label 2 gives r = 5 and returns
		// 2. A tie returns r, which is 0.
		int r = EntityManager.Instance.TotalScore_Team1 - EntityManager.Instance.TotalScore_Team2;
		if (PlayerModel.Player.Label == 1) {
			if (r > 0) {
				return 1;
			}
			if (r < 0) {
				return 2;
			}
		} else {
			if (r > 0) {
				return 2;
			}
			if (r < 0) {
				return 1;
			}
		}
		//平局
		return r;
	}

	/// <summary>
	/// 判断该玩家与主角的对应关系
	/// </summary>
	/// <returns>The type.</returns>
	/// <param name="id">Identifier.</param>
	public PlayerType GetPlayerType(ulong id) {
		// This lookup can create the entry for id 1 or 2.
		PlayerModel model = GetPlayer (id);
		// An unknown id is neutral. Otherwise the label decides, and a label equal to the local
		// player's means friend.
		if (model == null) {
			return PlayerType.Neutral;
		}
		if (PlayerModel.Player.Label == model.Label) {
			return PlayerType.Friend;
		} else {
			return PlayerType.Enemy;
		}
	}

	/// <summary>
	/// 判断是否为友方(根据阵营 id)
	/// </summary>
	/// <returns><c>true</c>, if the player is a friend, <c>false</c> otherwise.</returns>
	/// <param name="id">Identifier.</param>
	public bool IsFriend(ulong id) {
		// Uses the same label rule as GetPlayerType, with an unknown id counting as not a friend.
		// Ids 1 and 2 are created on first lookup.
		PlayerModel model = GetPlayer (id);
		if (model == null) {
			return false;
		}
		if (PlayerModel.Player.Label == model.Label) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Guide-mode variant of UpdateSphere. The owner gets the new model before its data is filled,
	/// and views come from LevelManager_Guide. A new type-0 cell is only stored, with no attack
	/// shown and no camera focus.
	/// </summary>
	public void UpdateSphere_Guide(List<stCellEntity> sList)
	{
		for (int i = 0; i < sList.Count; ++i)
		{
			stCellEntity info = sList[i];
			uint sphere_id = info.uiEntityId;
			
			if (DicSpheres.ContainsKey(sphere_id)) {				
				//已有细胞，更新细胞数据
				DicSpheres[sphere_id].UpdateInfo(info);
				
				if (info.uiOwnerId == PlayerModel.Player.PlayerID) {
					PlayerModel.Player.UpdateSphere(info);
				}
			} else {
				//新建细胞,  领地， 传送， 出生事件， 进入战斗
				SphereModel newSphere = new SphereModel();
				newSphere.id = info.uiEntityId;
				if (info.uiOwnerId != 0) {
					if (info.uiOwnerId == PlayerModel.Player.PlayerID) {
						PlayerModel.Player.AddSphere(newSphere);
					} else {
						PlayerModel player = EntityManager.Instance.GetPlayer(info.uiOwnerId);
						if (player != null) {
							player.AddSphere(newSphere);
						}
					}
				}
				newSphere.UpdateInfo(info);
				AddSphere(newSphere);

				//如果是生产出来的触发事件
				if (info.uiCellType != 0) {
					if (LevelManager_Guide.Instance == null) {
						continue;
					}

					SphereModel model = GetSphere(newSphere.id);
					
					LevelManager_Guide.Instance.CreateSphere (newSphere.id, model);
					LevelManager_Guide.Instance.InitLineObject (newSphere.id);
				}
			}
		}
		
		
	}

	/// <summary>
	/// Updates the move spheres.
	/// 
	/// 更新细胞位置
	/// </summary>
	/// <param name="sList">S list.</param>
	public void UpdateMoveSpheres(List<stCellEntity> sList)
	{
		for (int i = 0; i < sList.Count; ++i)
		{
			stCellEntity info = sList[i];
			uint sphere_id = info.uiEntityId;
			
			// Each non-zero cell type creates and stores a new model without checking the
			// dictionary first, so its id must not be stored yet. The owner's cell list is not
			// updated here.
			if (info.uiCellType != 0) {
				//新建细胞,  领地， 传送， 出生事件， 进入战斗
				SphereModel newSphere = new SphereModel();
				newSphere.id = info.uiEntityId;

				newSphere.UpdateInfo(info);
				AddSphere(newSphere);
				
				//如果是生产出来的触发事件
				if (LevelManager_Guide.Instance == null) {
					continue;
				}

				SphereModel model = GetSphere(newSphere.id);
					
				LevelManager_Guide.Instance.CreateSphere (newSphere.id, model);
				LevelManager_Guide.Instance.InitLineObject (newSphere.id);
			} else {
				// Type 0 entries only show an attack on the invader cell's view, and only when
				// that cell and its view exist.
				SphereModel attackModel = GetSphere(info.uiInvaderId);
				if (attackModel != null && attackModel.sphereScript != null) {
					attackModel.sphereScript.ShowAttack(info);
				}
			}
		}
	}
	#endregion 成员方法
}
