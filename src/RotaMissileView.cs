/*
 * Manages the ring of orbiting missile tracks around a cell. createRotaMissile asks Lua for a
 * missile count based on half the cell's power and instantiates one track prefab per missile under
 * trackObject. It gives each track's SplineFollow2D the cell, its index, this view and the stored
 * skin values. Update rebuilds the ring when the spline list is empty and half the power is at
 * least 5. It also applies a stored skin change once the list holds as many splines as were last
 * created, and the list grows only through Spline2DMissileAdd.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotaMissileView : MonoBehaviour {
    private List<SplineFollow2D> _Spline2DList = new List<SplineFollow2D>();
    public GameObject trackObject;
    [HideInInspector]public CellRootView cellRootScript;
    private bool isFirstInit = false;
    private int curMissileCount = 0;
    private bool isChangeSkin = false;
    private int idx;
    private int skinId;
    private bool isResetInit = false;

    void Update() {
        if (cellRootScript == null) {
            return;
        }
        // FirstCreateRotaMissileList sets this flag only while createRotaMissile runs, which
        // clears it at its end.
        if (isFirstInit) {//Update的首次启动
            return;
        }
        if (_Spline2DList.Count == 0 && (cellRootScript.dataModel.CurPower / 2) >=5u) {//如果不世界按照算法默认分配的数量显示(服务器传送个数为偶数，且>5，客户端除以2取整)
            createRotaMissileList();
        } else {
            // Waits until every created track has registered, so none misses the skin change.
            if (curMissileCount == _Spline2DList.Count && isChangeSkin) {
                _setMissileSkin();
            }
        }
    }

    /// <summary>
    /// 第一次创建：只需要设置好环绕的尾迹即可，在子弹的内部会有start方法在发射子弹时对尾迹列表中的第一个
    /// </summary>
    public void FirstCreateRotaMissileList()
    {
        isFirstInit = true;
        isResetInit = false;
        createRotaMissile();
    }
    /// <summary>
    /// 重新设置尾迹
    /// </summary>
    public void createRotaMissileList()
    {
        isFirstInit = false;
        // isResetInit is handed to each new track, telling it this is a rebuild rather than the
        // first creation.
        isResetInit = true;
        createRotaMissile();
    }

    /// <summary>
    /// 得到环绕尾迹List数组
    /// </summary>
    /// <returns></returns>
    public List<SplineFollow2D> GetSplineList()
    {
        return _Spline2DList;
    }

    /// <summary>
    /// 清空尾迹list数组
    /// </summary>
    public void ClearSplineList()
    {
        _Spline2DList.Clear();
    }

    private void createRotaMissile()
    {
        int missileCount = 0;
        // Lua rebuilds its data from half the power before the count is read.
        LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileData", cellRootScript.dataModel.CurPower / 2);
        object[] os = LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileNum");
        // If Lua returns no count, missileCount stays 0, no track is made and curMissileCount
        // keeps its earlier value.
        if (os[0] != null)
        {
            missileCount = int.Parse(os[0].ToString());
            curMissileCount = missileCount;//用于从新刷新皮肤选择
        }
        for (uint i = 0; i < missileCount; i++)
        {
            uint[] trackNumbers ={ 1, 2, 3, 4, 5, 6, 7, 8 };
            uint indexMissile = i;
            // Missiles with i 8 and 9 reuse a random track from 1 to 8; any other i uses track
            // i+1.
            if (i == 8 || i == 9)
            {
                indexMissile = GetRandomCount(trackNumbers) - 1u;
            }
            string missilePath = string.Empty;
            // Only playType 3 and 4 have a track path; any other value leaves the path empty.
            if (cellRootScript.dataModel.playType == 3)
            {
                missilePath = "Cell/star01/Model_lv3_Track/Track" + (indexMissile + 1);
            }
            else if (cellRootScript.dataModel.playType == 4)
            {
                missilePath = "Cell/star01/Model_lv4_Track/Track" + (indexMissile + 1);
            }
            GameObject objPrf = AssetManager.Instance.GetEnityPrefab(missilePath);
            GameObject track = UnityEngine.Object.Instantiate(objPrf);
            track.name = missilePath;
            SplineFollow2D splineMissile = track.GetComponent<SplineFollow2D>();
            splineMissile.attackScript = cellRootScript;
            splineMissile.playerFlag = cellRootScript.skinComp.selectFlag;
            splineMissile.trackObject = track;
            splineMissile.curIdx = i;
            splineMissile.rotaMissileView = this;
            splineMissile.isResetInit = isResetInit;
            splineMissile.idxReset = idx;
            splineMissile.skinIdReset = skinId;
            // Passing false keeps the prefab's local scale under trackObject.
            track.transform.SetParent(trackObject.transform,false);//必须侧变量才能使初始化的缩放正常显示
        }
        isFirstInit = false;
    }

    public void Spline2DMissileAdd(SplineFollow2D spline2DMissile)
    {
        _Spline2DList.Add(spline2DMissile);
    }

    /// <summary>
    /// Stores the skin and applies it on a later Update once the list is complete. Tracks created
    /// afterwards also receive these values as their reset skin.
    /// </summary>
    public void SetMissileSkin(int idx, int skinId)
    {
        this.idx = idx;
        this.skinId = skinId;
        isChangeSkin = true;
    }

    private void _setMissileSkin()
    {
        foreach (SplineFollow2D script in _Spline2DList)
        {
            script.SetMissileSkin(idx, skinId);
        }
        // Clearing the flag makes the skin apply once per SetMissileSkin call.
        isChangeSkin = false;
    }

    /// <summary>
    /// One generator for all calls, so calls within the same tick still pick independently.
    /// </summary>
    static System.Random rnd = new System.Random();

    public uint GetRandomCount(uint[] arr)
    {//系统自带随机函数，不能加uTools.更清楚一些
        // Next(Length) returns 0 to Length-1, so any element can be picked; with the eight track
        // numbers the result is 1 to 8.
        int randomNum = rnd.Next(arr.Length);

        return arr[randomNum];
    }
}
