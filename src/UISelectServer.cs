/*
 * Creates one toggle cell per server row. It restores the last index from the PlayerPrefs key
 * "select" and broadcasts SelectServerCell so the matching cell turns on. A cell turning on emits
 * SelectServer, which Selected handles by storing the index in ClientConfig and the address in
 * ServerConfig. Nothing here writes "select" back.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISelectServer : UIBase
{

    public GameObject cell;
    public int curIndex;
    List<UIServerCell> serverObjs = new List<UIServerCell>();

    void Start()
    {
        InitServerList();
        if (PlayerPrefs.HasKey("select"))
            curIndex = PlayerPrefs.GetInt("select");
        else
            curIndex = 0;
        ClientConfig.ServerIndex = curIndex;
        initState();
    }

    void OnEnable()
    {
        On("SelectServer", Selected);
        // Unity calls OnEnable before Start. So the first broadcast carries the Inspector value of
        // curIndex before any clones exist, and Start broadcasts again with the restored index.
        initState();
    }

    void OnDisable()
    {
        Off("SelectServer", Selected);
    }

    void initState()
    {
        EventDispatcher.Instance.Emit("SelectServerCell", curIndex);
    }

    void InitServerList()
    {
        //同时初始化服务器列表
        for (int i = 0; i < Config.ServerList.Length/2; ++i)
        {
            // The template itself becomes cell 0, and the others are copies placed under the same
            // parent.
            GameObject obj = i == 0 ? cell : GameObject.Instantiate<GameObject>(cell);
            UIServerCell com = obj.GetComponent<UIServerCell>();
            com.InitData(i);
            serverObjs.Add(com);
            obj.transform.parent = cell.transform.parent;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
        }
    }

    public void Selected(params object[] args)
    {
        int index = (int)args[0];
        // Column 0 is the address, the same column ServerGroupUI uses.
        string ip = Config.ServerList[index, 0];
        curIndex = index;
        ClientConfig.ServerIndex = index;
        ServerConfig.Instance.LoginServerIP = ip;
        Debug.Log("CurSelectedIP = " + ip);
    }
}
