/*
 * Spawns a missile model under the track object's MissileObject child, sizes and skins it, and
 * moves MissileObject along a spline built from the parent's numbered Sphere children. A coroutine
 * walks the spline lap after lap, turning MissileObject to point away from playerFlag. Update
 * applies a pending skin change first. Once SetFlyState(true) is called, it steers MissileObject
 * toward targetScript at a speed fixed on the first attack frame. Otherwise, when isResetInit is
 * set, it applies the reset skin. Start registers the component with rotaMissileView and raises
 * isInit last, so Update does nothing before that.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using LuaInterface;
using Vectrosity;

public class SplineFollow2D : MonoBehaviour
{
    /// <summary>
    /// The spawned model's transform, which is scaled, skinned and rotated to face the target,
    /// while MissileObject is the parent that actually moves.
    /// </summary>
    public Transform missileTs;
    public GameObject MissileObject;
    VectorLine line;
    public GameObject parentObj;
    public GameObject sphereAndLineObj;
    public GameObject playerFlag;
    public int RotaType;
    bool isAttack;
    [HideInInspector]
    public CellRootView targetScript;
    [HideInInspector]
    public CellRootView attackScript;
    /// <summary>
    /// The spline is sampled into segments + 1 points.
    /// </summary>
    public int segments = 250;
    public bool loop = true;
    [HideInInspector]
    public uint curIdx;
    [HideInInspector]
    public RotaMissile rotaMissile;
    public GameObject trackObject;
    bool isInit;
    public float speed = 0.05f;
    public bool isChangeSkin;
    int idx;
    int skinId;

    [HideInInspector]
    public RotaMissileView rotaMissileView;
    [HideInInspector]
    public int idxReset;
    [HideInInspector]
    public int skinIdReset;
    [HideInInspector]
    public bool isResetInit;

    /// <summary>
    /// Counts attack frames; _speed and _t are worked out only when it reaches 1, and it is reset
    /// only in Start, so that happens once per component.
    /// </summary>
    int iCalcTick = 0;

    float _t=0;
    float _speed=0;

    void Start()
    {
        isInit = false;
        iCalcTick = 0;
        _t = 0;
        _speed = 0;
        // Looked up by name under trackObject; the coroutine moves this same child.
        MissileObject = trackObject.transform.FindChild("MissileObject").gameObject;
        string name = "Missle/cell01/Model_lv1Rota";
        GameObject prefab = AssetManager.Instance.GetEnityPrefab(name);
        GameObject go = GameObject.Instantiate(prefab);
        go.transform.SetParent(MissileObject.transform, false);
        go.transform.localPosition = Vector3.zero;
        rotaMissile = go.GetComponent<RotaMissile>();
        rotaMissile.trackObject = trackObject;
        // attackScript must be assigned before Start, since SetSize and the skin methods read
        // attackScript.dataModel.
        rotaMissile.attackScript = attackScript;
        missileTs = go.transform;
        rotaMissile._missileTs = missileTs;

        missileTs.transform.localScale = new Vector3(missileTs.transform.localScale.x * 1.2f, missileTs.transform.localScale.y * 1.2f, missileTs.transform.localScale.z * 1.2f);
        SetSize();
        List<Vector3> positions = new List<Vector3>();

        // Children are collected as Sphere1, Sphere2 and so on, stopping at the first number with
        // no match, so only a consecutive run counts.
        int i = 1;

        GameObject go1 = Common.findChildObjPartName(parentObj.gameObject, "Sphere" + (i++), true);
        while (go1 != null)
        {
            positions.Add(go1.transform.position);
            go1 = Common.findChildObjPartName(parentObj.gameObject, "Sphere" + (i++), true);
        }

        Material lineMat = Resources.Load("Materials/VectorLine", typeof(Material)) as Material;
        line = new VectorLine("Spline", new Vector3[segments + 1], lineMat, 2f, LineType.Continuous);
        // The spline is built with the loop value set in the inspector; loop is forced true only
        // afterwards, and that setting only affects the coroutine's repeat.
        line.MakeSpline(positions.ToArray(), segments, loop);

        line.vectorObject.GetComponent<Renderer>().sortingLayerName = "Entity";
        line.vectorObject.GetComponent<Renderer>().sortingOrder = 1500;
        line.vectorObject.transform.parent = sphereAndLineObj.transform;
        line.Draw3D();

        // The holder is hidden, but the line stays usable for GetPoint3D01 sampling.
        sphereAndLineObj.SetActive(false);
        loop = true;

        // RotaType 2 turns the model 180 degrees about z; any other value leaves it as it is.
        if (RotaType == 2)
        {
            missileTs.transform.Rotate(0, 0, 180);
        }
        else
        {
            missileTs.transform.Rotate(0, 0, 0);
        }

        // Started by name so that StopCountDown can stop it with the same string.
        StartCoroutine("CountDown");
        rotaMissileView.Spline2DMissileAdd(this);
        isInit = true;
    }

    /// <summary>
    /// Only records the indices and raises isChangeSkin; Update applies them through
    /// _setMissileSkin. Clearing isResetInit keeps the reset skin from overriding this one.
    /// </summary>
    public void SetMissileSkin(int idx, int skinId)
    {
        this.idx = idx;
        this.skinId = skinId;
        isChangeSkin = true;
        isResetInit = false;
    }
    /// <summary>
    /// Returns with isChangeSkin still set while dataModel is null or either renderer is missing,
    /// so Update retries next frame. With no owner player, both sprites use index 0. Otherwise the
    /// cell sprite uses skinId when nonzero, else idx, and the light always uses idx. For example,
    /// idx 3 and skinId 0 give 3 and 3, while skinId 5 gives 5 and 3.
    /// </summary>
    void _setMissileSkin()
    {
        if (attackScript.dataModel == null)
            return;
        SpriteRenderer _spriteCell = missileTs.Find("cell").GetComponent<SpriteRenderer>();
        SpriteRenderer _spriteCellLight = missileTs.Find("cellLight").GetComponent<SpriteRenderer>();
        if (_spriteCell != null && _spriteCellLight != null)
        {
            PlayerModel player = EntityManager.Instance.GetPlayer(attackScript.dataModel.OwnerId);
            if (player == null)
            {
                _spriteCell.sprite = DataConfig.Instance.GetMissileColorSprite(0);
                _spriteCellLight.sprite = DataConfig.Instance.GetMissileLightColorSprite(0);
            }
            else
            {
                if (skinId == 0)
                {
                    _spriteCell.sprite = DataConfig.Instance.GetMissileColorSprite(idx);
                }
                else
                {
                    _spriteCell.sprite = DataConfig.Instance.GetMissileColorSprite(skinId);
                }
                _spriteCellLight.sprite = DataConfig.Instance.GetMissileLightColorSprite(idx);
            }
            isChangeSkin = false;
        }
    }
    /// <summary>
    /// Same sprite rules as _setMissileSkin with idxReset and skinIdReset. It does not clear
    /// isResetInit, so it runs again on every frame Update reaches it.
    /// </summary>
    void _setMissileSkinReset()
    {
        if (!isResetInit)
            return;
        SpriteRenderer _spriteCell = missileTs.Find("cell").GetComponent<SpriteRenderer>();
        SpriteRenderer _spriteCellLight = missileTs.Find("cellLight").GetComponent<SpriteRenderer>();
        if (_spriteCell != null && _spriteCellLight != null)
        {
            PlayerModel player = EntityManager.Instance.GetPlayer(attackScript.dataModel.OwnerId);
            if (player == null)
            {
                _spriteCell.sprite = DataConfig.Instance.GetMissileColorSprite(0);
                _spriteCellLight.sprite = DataConfig.Instance.GetMissileLightColorSprite(0);
            }
            else
            {
                if (skinIdReset == 0)
                {
                    _spriteCell.sprite = DataConfig.Instance.GetMissileColorSprite(idxReset);
                }
                else
                {
                    _spriteCell.sprite = DataConfig.Instance.GetMissileColorSprite(skinIdReset);
                }
                _spriteCellLight.sprite = DataConfig.Instance.GetMissileLightColorSprite(idxReset);
            }
            isChangeSkin = false;
        }
    }
    /// <summary>
    /// dist is the 0..1 position along the spline and grows by speed per second. With speed 0.05 a
    /// lap takes 1 / 0.05 = 20 seconds at any frame rate. A lap ends at dist 1, and loop decides
    /// whether another begins.
    /// </summary>
    IEnumerator CountDown()
    {
        do
        {
            float dist = 0;
            while (dist < 1)
            {
                Vector3 splinePoint = line.GetPoint3D01(dist);
                // Direction from playerFlag to the spline point, flattened to the xy plane; the
                // rotation maps +x onto it.
                Vector3 p3 = splinePoint - playerFlag.transform.position;//炮口位置
                p3.z = 0;
                Vector3 desc = new Vector3(1, 0, 0);
                trackObject.transform.FindChild("MissileObject").transform.rotation = Quaternion.FromToRotation(desc, p3);
                // x and y follow the spline, while z is pinned at -3.
                trackObject.transform.FindChild("MissileObject").transform.position = new Vector3(splinePoint.x, splinePoint.y, -3);
                // Yielding a plain value resumes on the next frame.
                yield return 2;
                dist += Time.deltaTime * speed;
            }
        }
        while (loop);
    }
    public void StopCountDown()
    {
        StopCoroutine("CountDown");
    }
    public void SetSize()
    {
        // Lua is handed half the attacker's CurPower before the magazine list is read back.
        LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileData", attackScript.dataModel.CurPower/2);

        object[] list = LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileList");
        LuaTable ltMagazine = list[0] as LuaTable;
        // The magazine table comes back from Lua with a 1-based index, hence curIdx + 1.
        uint fragmentCount = uint.Parse(ltMagazine[(int)curIdx + 1].ToString());
        float currentScale = 0f;
        // Fragment counts 1–3, 4–6, 7–9 and 10–12 map to MissileScale[0] to [3], and any other
        // count, 0 included, uses 0.5. The result is then halved: a count of 13 gives a scale of
        // 0.25.
        if (fragmentCount >= 1 && fragmentCount <= 3)
        {
            currentScale = Config.MissileScale[0];
        }
        else if (fragmentCount >= 4 && fragmentCount <= 6)
        {
            currentScale = Config.MissileScale[1];
        }
        else if (fragmentCount >= 7 && fragmentCount <= 9)
        {
            currentScale = Config.MissileScale[2];
        }
        else if (fragmentCount >= 10 && fragmentCount <= 12)
        {
            currentScale = Config.MissileScale[3];
        }
        else
        {
            currentScale = 0.5f;
        }
        missileTs.localScale = new Vector3(currentScale * 0.5f, currentScale * 0.5f, currentScale * 0.5f);
    }
    public void SetFlyState(bool state)
    {
        isAttack = state;
    }
    // Update is called once per frame
    void Update()
    {
        // Update does nothing once MissileObject is gone.
        if (MissileObject == null || missileTs.gameObject == null)
        {
            return;
        }

        // A pending skin change takes priority over flight for that frame, and the reset skin runs
        // only when neither is active.
        if (isInit && isChangeSkin)
        {
            _setMissileSkin();
        }
        else if (isInit && isAttack)//加入炸弹状态为真
        {
            iCalcTick++;
            if (iCalcTick == 1)
            {
                // On the first attack frame, dist1 is missile-to-target and dist2 is
                // flag-to-target. _t = dist2 / 0.6694 and _speed = dist1 / _t + 0.12. For example,
                // dist2 6.694 gives _t 10, and dist1 5 then gives _speed 0.62.
                float dist1 = Vector3.Distance(targetScript.transform.position, MissileObject.transform.position);
                float dist2 = Vector3.Distance(targetScript.transform.position, playerFlag.transform.position);
                _t = dist2 / 0.6694f;
                _speed = dist1 / _t + 0.12f;
            }
            // Each frame turns MissileObject a 1.5 × deltaTime fraction of the way toward the
            // target, so the flight curves rather than jumping to face it.
            MissileObject.transform.rotation = Quaternion.Slerp(MissileObject.gameObject.transform.rotation,
                Quaternion.LookRotation(targetScript.transform.position - MissileObject.transform.position), 1.5f * Time.deltaTime);
            // Forward is flattened to xy, keeping the movement in the plane; its length can shrink
            // below 1 when forward has a z part.
            Vector3 dir = new Vector3(MissileObject.transform.forward.x, MissileObject.transform.forward.y, 0);
            Vector3 difOfMissileTarget = targetScript.transform.position - MissileObject.transform.position;
            difOfMissileTarget.z = 0;
            Vector3 missileRotate = new Vector3(0, 1, 0);
            // Points the model's +y axis straight at the target in xy, independent of the slower
            // MissileObject turn.
            missileTs.rotation = Quaternion.FromToRotation(missileRotate, difOfMissileTarget);
            MissileObject.transform.position += dir * _speed * Time.deltaTime;
        }
        else if (isInit && isResetInit)
        {
            _setMissileSkinReset();
        }
    }
}
