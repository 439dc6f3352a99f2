using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads prefabs (UI panels, entities) and sprites by path from Resources, and pools entities:
/// a pooled object goes back to its pool when it receives "Drop" (Missile.Recycle, CellStrikeEffect.Recycle).
/// </summary>
public class AssetManager
{
    static AssetManager _instance;
    public static AssetManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new AssetManager();
            return _instance;
        }
    }

    readonly Dictionary<string, Stack<GameObject>> _pools = new Dictionary<string, Stack<GameObject>>();

    public GameObject GetUIPrefab(string path)
    {
        return Load(path);
    }

    public GameObject GetEnityPrefab(string path)
    {
        return Load(path);
    }

    public void GetEntityPrefabAsync(string path, Action<GameObject> callBack)
    {
        callBack(Load(path));
    }

    /// <summary>
    /// A live instance of the prefab, reused from the pool when one was dropped.
    /// </summary>
    public GameObject GetEnityFromPool(string path)
    {
        Stack<GameObject> pool;
        if (_pools.TryGetValue(path, out pool))
        {
            while (pool.Count > 0)
            {
                GameObject pooled = pool.Pop();
                if (pooled != null)
                {
                    pooled.SetActive(true);
                    return pooled;
                }
            }
        }
        GameObject obj = UnityEngine.Object.Instantiate(Load(path));
        obj.AddComponent<AssetPoolItem>().path = path;
        return obj;
    }

    public void LoadSpriteAsync(string path, string spriteName, Action<Sprite> callBack)
    {
        callBack(Resources.Load<Sprite>(path + "/" + spriteName));
    }

    public void CleanEnityPool()
    {
        foreach (Stack<GameObject> pool in _pools.Values)
        {
            foreach (GameObject obj in pool)
            {
                if (obj != null)
                    UnityEngine.Object.Destroy(obj);
            }
        }
        _pools.Clear();
    }

    public void CleanShortAssets()
    {
        Resources.UnloadUnusedAssets();
    }

    internal void Return(string path, GameObject obj)
    {
        Stack<GameObject> pool;
        if (!_pools.TryGetValue(path, out pool))
        {
            pool = new Stack<GameObject>();
            _pools[path] = pool;
        }
        obj.SetActive(false);
        pool.Push(obj);
    }

    GameObject Load(string path)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
            SampleDebuger.LogError("AssetManager: no prefab " + path);
        return prefab;
    }
}

/// <summary>
/// Marks an object of AssetManager's pool: Drop puts it back.
/// </summary>
public class AssetPoolItem : MonoBehaviour
{
    public string path;

    void Drop()
    {
        AssetManager.Instance.Return(path, gameObject);
    }
}
