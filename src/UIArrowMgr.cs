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
    /// <summary>
    /// Count of pooled arrows handed out. It is also the index of the next one to give.
    /// </summary>
    int refencent = 0;
    Dictionary<uint, int> targetRef = new Dictionary<uint, int>();
    public void AddRef(uint id)
    {
        if (targetRef.ContainsKey(id))
        {
            int aa = targetRef[id];
            aa++;
            targetRef[id] = aa;
        }
        else
        {
            targetRef[id] = 1;
        }
    }

    /// <summary>
    /// Decrements the id's count and removes it at zero, releasing one pooled arrow. Returns the
    /// remaining count, or 0 for an unknown id.
    /// </summary>
    public int ClearRef(uint id)
    {
        int aa = 0;
        if (targetRef.ContainsKey(id))
        {
            aa = targetRef[id];
            aa--;
            targetRef[id] = aa;
            if (aa == 0)
            {
                targetRef.Remove(id);
            }
            DecRef();

        }
        return aa;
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
        // The pool grows only when every arrow is in use. With 2 handed out and 2 pooled, a third
        // is created and index 2 returned.
        if (refencent + 1 > ListObj.Count)
        {
            ListObj.Add(create());
        }
        GameObject gg = ListObj[refencent++];
        gg.SetActive(true);
        return gg;
    }
    public void DecRef()
    {
        if (refencent > 0)
        {
            refencent--;
        }
    }

    public void CloseAllArrow()
    {
        for (int i = 0; i < ListObj.Count; i++)
        {
            ListObj[i].SetActive(false);
        }
        refencent = 0;
        // The keys are copied first, because assigning through the dictionary while enumerating
        // its Keys would throw.
        foreach (uint key in new List<uint>(targetRef.Keys))
        {
            targetRef[key] = 0;
        }
    }

    GameObject create()
    {
        string path = "Battle/UI_arrow";
        var model = AssetManager.Instance.GetUIPrefab(path);
        GameObject gg = GameObject.Instantiate(model) as GameObject;
        // New arrows sit under the UI root, at the origin with no rotation.
        gg.transform.parent = UGuiManager.Instance.rootNode.transform;
        gg.transform.position = Vector3.zero;
        gg.transform.rotation = Quaternion.identity;
        return gg;
    }
}
