/*
 * Forwards Unity lifecycle events of a GameObject to a Lua table named "g" followed by Owner.
 * Owner must therefore be set before Awake runs, for example in the Inspector.
 */
using UnityEngine;
using LuaInterface;

public class LuaBehaviour : MonoBehaviour
{
    public string Owner;
    private LuaTable _ownerTable;

    [HideInInspector]
    private string awakeFn = "Awake";
    [HideInInspector]
    private string startFn = "Start";
    [HideInInspector]
    private string destroyFn = "Destroy";
    
    private void Awake()
    {
        _ownerTable = LuaManager.Instance.GetTable("g" + Owner);
        // Awake passes the GameObject as the argument. The other callbacks go through CallFunc
        // with no arguments and log an error when the table lookup gave null.
        _ownerTable.CallFunction(awakeFn, gameObject);
    }

    private void Start()
    {
        CallFunc(startFn);
    }

    void OnEnable()
    {
        CallFunc("OnEnable");
    }

    void OnDisable()
    {
        CallFunc("OnDisable");
    }

    void OnDestroy()
    {      
        CallFunc("OnDestroy");
    }

    void CallFunc(string fn)
    {
        if (_ownerTable != null)
        {
            _ownerTable.CallFunction(fn);
        }
        else
        {
            SampleDebuger.LogError(("LuaBehaviour " + Owner + " doesn't exist!"));
        }
    }

    public void onClick(string para)
    {
        _ownerTable.CallFunction(para);
    }

    public void onOpenPanel(string name)
    {
        UGuiManager.Instance.Open(name);
    }
}
