/*
 * Lazily created singleton that pools arrow UI objects and keeps reference counts per id.
 * GetArrowObj hands out pooled arrows by index and creates a new one from the Battle/UI_arrow
 * prefab only when every pooled arrow is in use. DecRef, and ClearRef on a known id, lower the
 * in-use count without hiding anything, and CloseAllArrow hides every arrow and zeroes all counts.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIArrowMgr
{
    static UIArrowMgr _instance;
    public static UIArrowMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIArrowMgr();
            }
            return _instance;
        }
    }
    int usedCount = 0;
    Dictionary<uint, int> targetRef = new Dictionary<uint, int>();
    /// <summary>
    /// Only counts the reference; it does not touch usedCount or the pool.
    /// </summary>
    public void AddRef(uint id)
    {
        if (targetRef.ContainsKey(id))
        {
            int count = targetRef[id];
            count++;
            targetRef[id] = count;
        }
        else
        {
            targetRef[id] = 1;
        }
    }

    /// <summary>
    /// Returns the count after the decrement: after two AddRef(5) calls, ClearRef(5) returns 1 and
    /// frees one slot, while an unknown id returns 0 and leaves usedCount unchanged.
    /// </summary>
    public int ClearRef(uint id)
    {
        int count = 0;
        if (targetRef.ContainsKey(id))
        {
            count = targetRef[id];
            count--;
            targetRef[id] = count;
            // Removing the entry at zero makes GetRef report 0, and a later AddRef starts again at
            // 1.
            if (count == 0)
            {
                targetRef.Remove(id);
            }
            DecRef();

        }
        return count;
    }


    public int GetRef(uint id)
    {
        if (targetRef.ContainsKey(id))
        {
            return targetRef[id];
        }
        return 0;
    }

    List<GameObject> ListObj = new List<GameObject>();
    public GameObject GetArrowObj()
    {
        // With 3 arrows pooled and usedCount at 3, a fourth is created; otherwise an existing one
        // is reused.
        if (usedCount + 1 > ListObj.Count)
        {
            ListObj.Add(create());
        }
        // Slots go by index, so after DecRef the next call returns the arrow at position usedCount
        // again.
        GameObject arrow = ListObj[usedCount++];
        arrow.SetActive(true);
        return arrow;
    }
    public void DecRef()
    {
        if (usedCount > 0)
        {
            usedCount--;
        }
    }

    public void CloseAllArrow()
    {
        for (int i = 0; i < ListObj.Count; i++)
        {
            ListObj[i].SetActive(false);
        }
        usedCount = 0;
        // Keys are copied first because writing through the indexer while enumerating Keys can
        // invalidate the enumerator; the entries stay as zeros and are not removed.
        foreach (uint key in new List<uint>(targetRef.Keys))
        {
            targetRef[key] = 0;
        }
    }

    GameObject create()
    {
        string path = "Battle/UI_arrow";
        var model = AssetManager.Instance.GetUIPrefab(path);
        GameObject arrow = GameObject.Instantiate(model) as GameObject;
        // The arrow goes under the UI root and is reset to the world origin with no rotation.
        arrow.transform.parent = UGuiManager.Instance.rootNode.transform;
        arrow.transform.position = Vector3.zero;
        arrow.transform.rotation = Quaternion.identity;
        return arrow;
    }
}
