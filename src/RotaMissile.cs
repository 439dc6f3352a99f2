/*
 * Handles the arrival of a missile that belongs to a separate track object. BeTargeted must run
 * before any collision, because it caches the attacking and target players and registers the
 * attack on the target. When the target's hit collider is entered with both sides sharing a label,
 * the track object is destroyed at once. Otherwise the cell sprites under _missileTs are hidden, a
 * faction splash is attached and the track object is destroyed 0.8 seconds later. BeAttacked is
 * applied on every hit on the target.
 */
using UnityEngine;
using System.Collections;

public class RotaMissile : MonoBehaviour {
    [HideInInspector]public CellRootView targetScript;
    public CellRootView attackScript;
	[HideInInspector]public  GameObject trackObject;
	[HideInInspector]public  Transform _missileTs;
    public ulong uiOwnerId;
    public uint uiTargetId;
    PlayerModel targetplayer;
    PlayerModel attackplayer;
    GameObject hitFX;
    Coroutine _playHitFXRoutine;

    #region
    void Start () {
     
    }

    void Update () {
	
	}

    public void BeTargeted()
    {
        attackplayer = EntityManager.Instance.GetPlayer(attackScript.dataModel.OwnerId);
        targetplayer = EntityManager.Instance.GetPlayer(targetScript.dataModel.OwnerId);
        targetScript.BeTargeted(attackScript.id, uiOwnerId, uiTargetId);
    }
    #endregion

    #region 物理碰撞检测碎片对象到星球对象的碰撞检测进行数据交互
	public void OnTriggerEnter2D(Collider2D other){
        // Returns early when there is no collider or the target view is missing.
        if (other == null || targetScript == null) return;
        if (other == targetScript.hitCollider)
        {  
            if (targetplayer == null)
            {
                showHitFX(attackplayer.label);
            }
            else if (targetplayer.Label == attackplayer.Label)
            {
                GameObject.DestroyObject(trackObject);
            }
            else 
            {
                showHitFX(attackplayer.label);
            }
            // Runs after any of the three branches, so even same-label hits reach the target.
            targetScript.BeAttacked(uiOwnerId, attackScript.id);
		}
	}
    #endregion

    public void showHitFX(uint faction)
    {
        // _missileTs must have children named "cell" and "cellLight"; both are hidden while the
        // splash plays.
        GameObject cell = _missileTs.transform.FindChild("cell").gameObject;
        GameObject cellLight = _missileTs.transform.FindChild("cellLight").gameObject;
        cell.gameObject.SetActive(false);
        cellLight.gameObject.SetActive(false);
        string hitFXPath = string.Empty;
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
        // The splash is attached to _missileTs with its local transform kept, so it sits at the
        // missile.
        hitFX.transform.SetParent(_missileTs, false);//挂接子弹对象后：剩余的一个查看缩放
        _playHitFXRoutine = StartCoroutine(playHitFX());
    }

    IEnumerator playHitFX()
    {
        if (null == hitFX) {
            yield break;//跳转函数结束位置
        }
        yield return new WaitForSeconds(0.8f);
        removeHitFX();
    }

    protected void removeHitFX()
    {
        // Destroying the track object ends the whole missile.
        GameObject.DestroyObject(trackObject);
        hitFX = null;
    }
}
