/*
 * Renders a sphere's skin layer for CellRootView: either a color sprite chosen by owner index, or
 * a skin model loaded from a Lua-provided path with a halo ring for label 1 or 2. It also toggles
 * the selection flag, spawns pooled strike effects at a limited rate, and, for playType 4 spheres,
 * animates a shield bar and spawns shield protect and broken effects. Each skin change first calls
 * clearSkin, whose counter lets a late model load see that a newer change has replaced it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class CellSkinView : MonoBehaviour {
    public GameObject selectFlag;
    private Animator anim;
    public SpriteRenderer sphereSkin;
    public GameObject skinNode;
    public GameObject guangHuanNode;
    private GameObject skinObj;
    /// <summary>
    /// Two halo ring instances, created hidden in Awake when guangHuanNode is set; ring 0 shows for
    /// label 1 and ring 1 for label 2.
    /// </summary>
    private GameObject[] quan = new GameObject[2];
    /// <summary>
    /// Counts the skin resets, so a skin load started before the latest reset is not shown.
    /// </summary>
    private int skinLoad = 0;
    /// <summary>
    /// Time of the last strike effect; starting at tick 0 lets the first one pass the rate check.
    /// </summary>
    private DateTime _lastTime = new DateTime(0);
    public Canvas _shieldCanvas;
    public Image _expImg;

    private GameObject shieldBrokenFx;
    private Coroutine shieldBrokenFxRoutine;
    private CellRootView targetEntity;
    private Boolean isBroken = false;
    /// <summary>
    /// curNum is the shield fraction last requested and lastNum is where the bar's last animation
    /// ended; the next tween runs between them.
    /// </summary>
    private float curNum = 1.0f;
    private float lastNum = 1.0f;
    private Boolean isShieldExpRunning = false;
    private Coroutine expCanvasRoutine;
    /// <summary>
    /// Counts shield-empty updates, stopping at 2, so the broken effect can fire only on the first
    /// one.
    /// </summary>
    private uint brokenIdx = 0;

    void Awake()
    {
        anim = GetComponent<Animator>();
        if (guangHuanNode)
        {
            for (int i = 0; i < 2; ++i)
            {
                GameObject prefab = AssetManager.Instance.GetEnityPrefab(string.Format("Cell/GuangHuanTeXiao/Prefab/quan_{0}", i + 1));
                quan[i] = GameObject.Instantiate(prefab);
                quan[i].transform.SetParent(guangHuanNode.transform, false);
                quan[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetModel(string path, System.Action<GameObject> cb)
    {
        AssetManager.Instance.GetEntityPrefabAsync("Cell/Skin/" + path, cb);
    }

    public void SetSelected(bool bSelected)
    {
        selectFlag.SetActive(bSelected);
    }

    public void SetColor(int index)
    {
        sphereSkin.sprite = DataConfig.Instance.GetColorSprite(index);
        clearSkin();
    }

    public void ChangeModel(int id, int label)
    {
        clearSkin();
        // The two ids that CellRootView routes to SetColor load no model here.
        if (id != 0 && id != 30010010)
        {
            object[] obj = LuaManager.Instance.CallFunction("DataUtil.GetSkinPath", id);
            string path = (string)obj[0];
            Debug.Log("Skin Path: " + path);
            // Capturing the counter lets the callback see that clearSkin ran again before the
            // prefab arrived, and drop this result.
            int load = skinLoad;

            AssetManager.Instance.GetEntityPrefabAsync(path, (GameObject skinPrefab) =>
            {
                if (load != skinLoad) return;
                skinObj = GameObject.Instantiate(skinPrefab);
                skinObj.transform.SetParent(skinNode.transform, false);
                // The model replaces the color sprite while it is shown.
                sphereSkin.gameObject.SetActive(false);

                if (quan[0])
                    quan[0].gameObject.SetActive(label == 1);
                if (quan[1])
                    quan[1].gameObject.SetActive(label == 2);
            });
        }
    }

    private void clearSkin()
    {
        ++skinLoad;
        if (skinObj != null)
        {
            Destroy(skinObj);
        }

        if (quan[0])
            quan[0].gameObject.SetActive(false);
        if (quan[1])
            quan[1].gameObject.SetActive(false);
        // Shows again the color sprite that a loaded model hides.
        sphereSkin.gameObject.SetActive(true);
    }

    public void showStrikeFX(uint faction, int idx, bool isSelfHit = false)
    {
        int interval = (int)((DateTime.Now - _lastTime).TotalMilliseconds);
        // Index 0 always plays; other indices play only if at least StrikeFXMilliseconds have
        // passed since the last effect that played. If the limit were 100 ms, a hit 40 ms after
        // the last one would be skipped.
        if (interval < Config.StrikeFXMilliseconds && idx != 0) return;
        string strikeNodePath = string.Empty;
        if (isSelfHit)
        {
            strikeNodePath = Config.StrikeNodeCPath;
        }
        else if (faction == 1)
        {
            strikeNodePath = Config.StrikeNodeBPath;
        }
        else
        {
            strikeNodePath = Config.StrikeNodeAPath;
        }
        GameObject strikeNode = AssetManager.Instance.GetEnityFromPool(strikeNodePath);
        strikeNode.transform.SetParent(transform, false);
        CellStrikeEffect strikeEffect = strikeNode.GetComponent<CellStrikeEffect>();
        strikeEffect.showStrikeFX(faction, strikeNode.transform, isSelfHit);
        _lastTime = DateTime.Now;
    }

    public void ShowShield(CellRootView target)
    {
        targetEntity = target;
        //update exp bar 
        if (target.dataModel.playType == 4)
        {
            // Example: a shield of 30 out of 120 gives 0.25.
            float newNum = (target.dataModel.shield * 1.0f) / target.dataModel.shieldMax;
            if (newNum == 0)
            {
                if (brokenIdx <= 1)
                {
                    brokenIdx += 1;
                }
                // In seeing mode the shield counts as broken at once, so neither the broken effect
                // nor the flashing bar is shown.
                if (GameMgr.Instance.curGameMode == GameType.seeing)
                {
                    isBroken = true;
                }
                if (brokenIdx == 1)
                {
                    if (GameMgr.Instance.curGameMode == GameType.Guide || GameMgr.Instance.curGameMode == GameType.Reset)
                    {
                            if (!isBroken)
                            {
                                showShieldBrokenFx(targetEntity.touchNode.transform);
                            }
                    }
                }
            }
            // An unchanged fraction just flashes the bar for 0.25 s with a protect effect, unless
            // an animation is running or the shield is broken.
            if (curNum == newNum)
            {
                _expImg.fillAmount = curNum;
                if (!isShieldExpRunning && !isBroken)
                {
                    _shieldCanvas.gameObject.SetActive(true);
                    expCanvasRoutine = StartCoroutine(hideExpObj());
                    showShieldProtectFX(targetEntity.touchNode.transform);
                }
                return;
            }
            else
            {
                // A full shield with a changed fraction leaves curNum and the bar as they are.
                if (target.dataModel.shield == target.dataModel.shieldMax)
                {
                    return;
                }
            }
            curNum = newNum;
            ShowAnimation(() => { });

        }
    }

    public void ShowAnimation(Action callback)
    {
        _shieldCanvas.gameObject.SetActive(true);
        isShieldExpRunning = true;
        showShieldProtectFX(targetEntity.touchNode.transform);
        // iTween calls OnExpShowUpdate and OnExpShowFinish by name on this GameObject, animating
        // from lastNum to curNum over 0.55 s.
        iTween.ValueTo(_expImg.gameObject, iTween.Hash("from", lastNum, "to", curNum, "time", 0.55f, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "OnExpShowUpdate", "onupdatetarget", gameObject,
            "oncomplete", "OnExpShowFinish", "oncompletetarget", gameObject, "oncompleteparams", callback));
    }

    private void OnExpShowUpdate(float n)
    {
        setBarfillAmount(n);
    }

    private void OnExpShowFinish(Action callback)
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }
        
        // Storing the reached value makes the next animation start where this one ended.
        lastNum = curNum;
        _shieldCanvas.gameObject.SetActive(false);
        isShieldExpRunning = false;
      
    }




    private void setBarfillAmount(float n)
    {
        _expImg.fillAmount = n;
    }



    public void showShieldProtectFX(Transform parentTs)
    {
        GameObject prefab = AssetManager.Instance.GetEnityPrefab("Common/ShieldNode");
        GameObject shieldNode = GameObject.Instantiate(prefab);
        shieldNode.transform.SetParent(parentTs, false);
        CellShieldProtectEffect shieldProtectEffect = shieldNode.GetComponent<CellShieldProtectEffect>();
        // CellShieldProtectEffect destroys this node after 0.25 s.
        shieldProtectEffect.showShieldProtectFX(shieldNode.transform);
    }

    public void showShieldBrokenFx(Transform parentTs)
    {
        isBroken = true;
        string prefabPath = "Effect/HuDun/Prefab/HuDunPoSui";
        GameObject prefab = AssetManager.Instance.GetEnityPrefab(prefabPath);
        shieldBrokenFx = GameObject.Instantiate(prefab);
        shieldBrokenFx.transform.SetParent(parentTs, false);
        shieldBrokenFx.transform.localPosition = new Vector3(0f, 0f, -2f);
        shieldBrokenFxRoutine = StartCoroutine(playShieldBrokenFx());
    }

    IEnumerator playShieldBrokenFx()
    {
        if (null == shieldBrokenFx)
        {
            yield break;
        }

        // The broken effect is removed after 0.85 s, while isBroken stays set.
        yield return new WaitForSeconds(0.85f);
        removeShieldBrokenFx();
    }

    IEnumerator hideExpObj()
    {
        yield return new WaitForSeconds(0.25f);
        hideExpCanvas();
    }

    private void hideExpCanvas()
    {
        _shieldCanvas.gameObject.SetActive(false);
    }

    private void removeShieldBrokenFx()
    {
        GameObject.DestroyObject(shieldBrokenFx);
    }
}
