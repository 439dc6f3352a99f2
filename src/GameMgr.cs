/*
 * Holds process-wide game session state: the current mode, a battle-over flag, the remaining time
 * and a reusable pool of cell root objects. It also runs the steps that return to the login scene
 * or quit the last room on its server.
 */
using UnityEngine;
using System.Collections.Generic;
using Net;
using Protocol;

public class GameMgr 
{
	static GameMgr _instance;

	public GameType curGameMode;
	public int GuideID;
	public BattleType currentMode = BattleType.VersusMode;
	
	List<GameObject> ListSphere = new List<GameObject>();

	bool isBattleOver;
	public bool isStartFx = false;

	double remainSecs;

	public int reference = 0;

	public L2CNotifyEnterRoom _roomInfo;

	public static GameMgr Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameMgr();
			}
			return _instance;
		}
	}

	public bool IsBattleOver
	{
		get
		{
			return isBattleOver;
		}
		set
		{
			isBattleOver = value;
		}
	}

	/// <summary>
	/// Guide mode holds while GuideID is below 1, and LevelManager then sends attacks to the guide
	/// controller instead of the server.
	/// </summary>
	public bool IsGuide
	{
		get
		{
			return PlayerModel.Player.GuideID < 1;
		}
	}

	public double RemainSecs
	{
		set
		{
			remainSecs = value;	
		}
		get
		{
			return remainSecs;
		}
	}

	/// <summary>
	/// The property is write-only. Assigning through it emits IsOpenSeeGame for the seeing mode,
	/// while code that writes curGameMode directly raises no event.
	/// </summary>
	public GameType CurGameMode
	{
		set
		{
			curGameMode = value;
			if (curGameMode == GameType.seeing)
			{
				EventDispatcher.Instance.Emit("IsOpenSeeGame");
			}
		}
	}

	#region 操作

	/// <summary>
	/// reference is the index of the next object to hand out, and the list grows only when it runs
	/// past the end. Example: with 3 pooled objects and reference 3, a fourth is instantiated and
	/// returned and reference becomes 4. Clear empties the pool, while clearByResetGame only
	/// rewinds reference so existing objects are handed out again.
	/// </summary>
	public GameObject GetSphereObj()
	{
		if(reference+1 > ListSphere.Count)
		{
			string path = "Cell/CellRoot";
			GameObject prefab =  AssetManager.Instance.GetEnityPrefab(path);
			GameObject obj =  GameObject.Instantiate(prefab);
			ListSphere.Add(obj);
		}
		GameObject newObj = ListSphere[reference++];
		return newObj;
	}

	//相机视角跳转(点击小地图)
	public void FocusSelfEvent()
	{
		if(PlayerModel.Player.GetList().Count > 0)
		{
			SphereModel model = PlayerModel.Player.GetList()[0];
			Vector3 v1 = model.sphereScript.transform.position;
			
			Vector3 v2 = v1 - Camera.main.transform.position;
			// The angle is measured in degrees from +x to the camera-to-cell vector and signed by
			// its y, giving -180 to 180. A cell straight below the camera gives -90.
			float sign = v2.y < 0 ? -1 : 1;
			float curAngle = Vector2.Angle (new Vector2 (v2.x, v2.y), Vector2.right) * sign;
			//主角移动
			CameraMove.Instance.CameraFocusOn (v1);
			EventDispatcher.Instance.Emit ("Arrow_Move", new object[]{v1, curAngle});
		}
	}
	#endregion


	public void GoToLoginScene()
	{
		Instance.curGameMode = GameType.New;
		Instance.isStartFx = false;
		UIArrowMgr.Instance.CloseAllArrow ();
		NetClient.Instance.Disconnect ();
		// After a battle ends, only the login manager is reset. Entity data is not cleared and no
		// scene is loaded on this path.
		if(IsBattleOver == true)
		{
			EventDispatcher.Instance.Emit("ResetLoginManager");
			Instance.IsBattleOver = false;
			return;
		}

		EntityManager.Instance.ClearAllData ();
		AssetBundleLoader.Instance.LoadLevelAsset("login", delegate() 
		{
			EventDispatcher.Instance.Emit("ResetLoginManager");
		});
	}

	public void BattleOverToLoginScene()
	{
		Instance.curGameMode = GameType.New;
		Instance.isStartFx = false;
		UIArrowMgr.Instance.CloseAllArrow ();
		EntityManager.Instance.ClearAllData ();
		Instance.IsBattleOver = false;

		AssetBundleLoader.Instance.LoadLevelAsset("login", delegate() 
		{
			EventDispatcher.Instance.Emit("ResetLoginManager");
		});
	}
	public void Clear() {
		ListSphere.Clear ();
		reference = 0;
	}

	public void clearByResetGame() {
		EntityManager.Instance.ClearAllSphereData ();
		reference = 0;
	}

	/// <summary>
	/// Needs _roomInfo to be set. The quit request is sent only after a successful reconnect to
	/// that room's server.
	/// </summary>
	public void _exitFromLastRoom() {
		NetClient.Instance.Connect(_roomInfo.szIP, _roomInfo.uiPort,delegate(ConnectResult ret) 
		  {
			if (ret == ConnectResult.Success) {
				leaveRoomServer ();
			}
		});
	}

	public void leaveRoomServer() {
		C2GRequestEnterSimpleScene send = new C2GRequestEnterSimpleScene ();
		send.uiAccountId = ClientConfig.AccountID;
		send.uiRoomId = _roomInfo.uiRoomId;
		send.byHandleType = (byte)RoomHandleType.eRoomQuit;
		send.uiTime = _roomInfo.uiTime;
		send.szSign = _roomInfo.szSign;
		
		NetClient.Instance.Request(MsgEnum.CLIENT_REQUEST_ENTER_SIMPLE_SCENE, send, 
            	MsgEnum.GAME_ACK_CLIENT_ENTER_SIMPLE_SCENE, delegate(ReceiveMessage res) {
			G2CAckEnterSimpleSceneResult ret = res.Read<G2CAckEnterSimpleSceneResult>();
			// On a zero result the disconnect event fires and the mode goes back to New through
			// the property.
			if (ret.uiResult == 0) {
				EventDispatcher.Instance.Emit ("Network_Disconnected");
				Instance.CurGameMode = GameType.New;
			}
		});
	}

}
