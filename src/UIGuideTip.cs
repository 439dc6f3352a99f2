/*
 * Shows a short-lived guide tip over a cell for players below level 5. Show picks tip 0 when the
 * cell's owner is not found, 2 when the owner shares the player's Label, and 1 otherwise. Each
 * kind shows only while its GuideMgr flag is set, and at most three times per player ID. Create
 * sets index and _pos on the new instance right after instantiating it, so Start can use index to
 * pick the text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class UIGuideTip : MonoBehaviour
{
	public Text txt ;
	int index;
	Vector3 _pos;
	public UIGuideTip (){
	}
	public static void Show(CellRootView view){
		var ownerId = view.dataModel.OwnerId;
		var roleInfo = EntityManager.Instance.GetPlayer(ownerId);

		var playerId = PlayerModel.Player.PlayerID;
		
		if (PlayerModel.Player.LV >= 5)
			return;

		//黑旗
		if (roleInfo == null) {
			if(GuideMgr.neutralTip){
				string key = playerId+"_black";
				// Worked count: a stored 2 becomes 3 and the tip shows; the next call reads 3 and
				// returns early.
				int num= 0;
				if(PlayerPrefs.HasKey(key)){
					num = PlayerPrefs.GetInt(key);
					if(num >=3)
						return;
				}
				PlayerPrefs.SetInt(key,++num);
				Create(view.transform.position,0);
				// Clearing the flag blocks further neutral tips until GuideMgr sets it again.
				GuideMgr.neutralTip = false;
			}
		} else if (roleInfo.Label == PlayerModel.Player.Label) {
			if(GuideMgr.friendTip){
				string key = playerId+"_friend";
				int num= 0;
				if(PlayerPrefs.HasKey(key)){
					num = PlayerPrefs.GetInt(key);
					if(num >=3)
						return;
				}
				PlayerPrefs.SetInt(key,++num);
				Create(view.transform.position,2);
				GuideMgr.friendTip = false;
			}
		} else {
			if(GuideMgr.enemyTip){
				string key = playerId+"_enemy";
				int num= 0;
				if(PlayerPrefs.HasKey(key)){
					num = PlayerPrefs.GetInt(key);
					if(num >=3)
						return;
				}
				PlayerPrefs.SetInt(key,++num);
				Create(view.transform.position,1);
				GuideMgr.enemyTip = false;
			}
		}
	}

	public static void Create(Vector3 pos,int index)
	{
		string name = "Battle/UI_GuideTip";
		
		GameObject prefab = AssetManager.Instance.GetUIPrefab(name);
						
		GameObject tipObj = (GameObject)GameObject.Instantiate(prefab);//加载成功后创建该对象

		tipObj.transform.parent = (GameObject.Find("mainCameraCanvas")).transform;

		// A cell at (4,1,z) puts the tip at (3,3,-3).
		tipObj.transform.position = new Vector3(pos.x-1,pos.y+2,-3);
		tipObj.transform.rotation = Quaternion.identity ;
		tipObj.transform.localScale = Vector3.one;
		UIGuideTip tip = tipObj.GetComponent<UIGuideTip>();
		tip.index = index;
		tip._pos = pos;
	}

	void Start(){
		string[] tips = new string[3]{LanguageMgr.Instance.GetText("UIGuideTip_Desc0"),LanguageMgr.Instance.GetText("UIGuideTip_Desc1"),
			LanguageMgr.Instance.GetText("UIGuideTip_Desc2")};
		txt.text = tips[index];
		StartCoroutine("delayDestroy");
	}

	void Update(){
		// Reapplies the same offset from _pos every frame.
		transform.position = new Vector3(_pos.x-1,_pos.y+2,-3);
	}

	IEnumerator delayDestroy(){
		yield return new WaitForSeconds(3);
		Destroy(this.gameObject);
	}
}
