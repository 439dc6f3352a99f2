/*
 * Keeps one persistent UI manager that opens panels by name and caches each instantiated prefab so
 * later opens reuse it. It also exposes dialog, sprite and event helpers to Lua. Initialize
 * instantiates the manager prefab; Awake on that copy registers the singleton and keeps it across
 * scene loads, while any later copy destroys itself. Open and OpenTopUI both go through openUI,
 * whose single cache is keyed only by name, so Close, CloseAll and RemoveUI act on the same
 * entries. The event helpers wrap LuaFunction callbacks into C# delegates and attach them to uGUI
 * components or EventTriggerListener_Definy.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using LuaInterface;
 
public class UGuiManager:UEventEmitter
{
	private static UGuiManager _instance;
	/// <summary>
	/// Panels created so far, keyed by the name given to Open; entries stay after being hidden and
	/// are removed only by RemoveUI.
	/// </summary>
	private Dictionary<string,GameObject> _uiMap = new Dictionary<string, GameObject>();
	public GameObject rootNode;
    public bl_HUDText HUDRoot;
    public ConfirmBox _dialogOne;
    public ConfirmBox _dialogTwo;
    public GameObject qrScanner;
    public Camera mainUICamera;
    public GameObject animCamera;
    public GameObject AnimCamera
    {
        get 
        {
            // When the inspector field is empty, the camera is looked up by object name;
            // GameObject.Find returns only active objects, so an inactive camera that is not
            // assigned stays null.
            if (animCamera == null)
            {
                animCamera = GameObject.Find("AnimCamera");
            }
            return animCamera;
        }
    }
    public GameObject topUICamera;
    public GameObject topUINode;
    public CanvasScaler canvasScaler;

    public static UGuiManager Instance {
		get{
			return _instance;
		}
	}

    public static void Initialize()
    {
        GameObject ugmPrefab = AssetManager.Instance.GetUIPrefab("Common/UGuiManager");
        GameObject ugmObj = GameObject.Instantiate(ugmPrefab) as GameObject;
        // The new copy's Awake may already have set _instance during Instantiate; this line fills
        // it only if it is still empty and never replaces an existing instance.
        if (_instance == null) _instance = ugmObj.GetComponent<UGuiManager>();
    }

	void Awake()
	{
        // This runs before the singleton check, so even a duplicate that is about to be destroyed
        // hides the animation camera.
        AnimCamera.SetActive(false);

		if (_instance == null) 
		{
            _instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}

    public float GetFactor()
    {
        return canvasScaler.scaleFactor;
    }

	public GameObject OpenTopUI(string name)
	{
        return openUI(name, topUINode);
	}

	public GameObject Open(string name)
	{
        return openUI(name, rootNode);
	}

    /// <summary>
    /// Returns the cached panel, or instantiates its prefab under parent on first use. A panel
    /// first created under rootNode stays there even when it is later opened through OpenTopUI,
    /// because the cache ignores parent. It logs and returns null when no prefab exists for the
    /// name.
    /// </summary>
    GameObject openUI(string name,GameObject parent)
    {
        GameObject uiobj = null;
        _uiMap.TryGetValue (name, out uiobj);
        if (uiobj == null) {
            GameObject uiprefab = AssetManager.Instance.GetUIPrefab (name);
            if (uiprefab != null) {
                uiobj = GameObject.Instantiate (uiprefab) as GameObject;
                // Passing false keeps the prefab's local position, rotation and scale instead of
                // its world placement, so the RectTransform layout survives reparenting.
                uiobj.transform.SetParent (parent.transform, false);
                _uiMap.Add (name, uiobj);
            }
        } 
        if (uiobj != null) {
            uiobj.SetActive (true);
            // Moving the panel to the last sibling renders it above its siblings, including when
            // an already open panel is opened again.
            uiobj.transform.SetAsLastSibling();
        } else {
            SampleDebuger.LogError ("UI: " + name + " 不存在！！");
        }
        return uiobj;
    }

	public void ShowDialogOne(ConfirmBoxData data,Action confirm = null)
	{
		_dialogOne.SetData (data, confirm);
	}

    public void ShowDialogTwo(ConfirmBoxData data, Action confirm, Action cancel = null)
    {
        _dialogTwo.SetData(data, confirm, cancel);
    }

    //Lua类弹窗(最新)
    public void ShowDailogByLua(LuaTable table, Action confirm, Action cancel, LuaFunction luacall = null)
    {
        _dialogTwo.SetData(table, confirm, cancel, luacall);
    }

    //隐藏弹窗by Lua
    public void HideDailogByLua()
    {
        _dialogTwo.Close();
    }

    public void ShowQRScanner()
    {
        qrScanner.SetActive(true);
    }
    public void CloseAll()
    {
        // This only deactivates: the objects and cache entries remain, so a later Open reactivates
        // the same instance with its old state.
        foreach (KeyValuePair<string, GameObject> kvp in _uiMap)
        {
            kvp.Value.SetActive(false);
        }
    }

	public void Close(string name)
	{
		GameObject uiobj = null;
		_uiMap.TryGetValue (name, out uiobj);
		if(uiobj != null)
		{
			uiobj.SetActive(false);
		}
		else
		{
			SampleDebuger.LogError("UI: "+name+" 还未被创建！！");
		}
	}
    public void RemoveUI(string name)
    {
        GameObject uiobj = null;
        _uiMap.TryGetValue(name, out uiobj);
        if (uiobj != null)
        {
            // Destroying the object and dropping its entry means the next Open instantiates a
            // fresh copy from the prefab.
            Destroy(uiobj);
            _uiMap.Remove(name);
        }
        else
        {
            SampleDebuger.LogError("UI: " + name + " 还未被创建！！");
        }
    }

    //消息注册
    public void AddListener(GameObject obj, string uiType, LuaFunction luafunc)
    {
        try
        {
            // Button passes obj to Lua, Toggle passes the new bool and Slider the new float; any
            // other uiType adds nothing. Each call adds one more listener, so binding twice calls
            // Lua twice. A missing component leaves the lookup null, and the resulting exception
            // is caught and logged.
            switch (uiType)
            {
                case "Button":
                    UnityEngine.UI.Button btn = obj.GetComponent<UnityEngine.UI.Button>();
                    btn.onClick.AddListener(() =>
                    {
                        luafunc.Call(obj);
                    });
                    break;
                case "Toggle":
                    UnityEngine.UI.Toggle toggle = obj.GetComponent<Toggle>();
                    toggle.onValueChanged.AddListener((bool isSelect) =>        //监听Toggle事件
                    {
                        luafunc.Call(isSelect);
                    }); 
                    break;
                case "Slider":
                    Slider slider = obj.GetComponent<Slider>();
                    slider.onValueChanged.AddListener((float value) =>
                    {
                        luafunc.Call(value);
                    });
                    break;
            }
        }
        catch
        {
            SampleDebuger.LogError("uGUI_Init消息监听失败: " + obj);
        }
    }

	public void SetSpriteAsync(Image image, string abPath, string spName,Action<bool> fn = null)
	{
        // The image is assigned only if a non-null sprite arrives, and fn then gets true or false,
        // so callers should not assume the sprite is set when this method returns.
        AssetManager.Instance.LoadSpriteAsync(abPath, spName, (Sprite sprite) =>
        {
            bool bResult = sprite != null;
            if (bResult)
            {
                image.sprite = sprite;
            }
            else
            {
                SampleDebuger.LogError("sprite: " + spName + " doesn't exist!");
            }
            if (fn != null)
                fn(bResult);
        });
	}

    public void SetLuaSpriteAsync(Image image, string abPath, string spName, LuaFunction fn = null)
    {
        // The Lua function is disposed right after its single call, so the same LuaFunction must
        // not be passed again; when fn is null, nothing is reported back.
        SetSpriteAsync(image, abPath, spName,(bool result) =>
        {
            if (fn != null)
            {
                fn.Call(result);
                fn.Dispose();
            }
        });
    }

    public void SetSpriteAsync(SpriteRenderer image, string abPath, string spName, Action<bool> fn = null)
    {
        AssetManager.Instance.LoadSpriteAsync(abPath, spName, (Sprite sprite) =>
        {
            bool bResult = sprite != null;
            if (bResult)
            {
                image.sprite = sprite;
            }
            else
            {
                SampleDebuger.LogError("sprite: " + spName + " doesn't exist!");
            }
            if (fn != null)
                fn(bResult);
        });
    }

    public bl_HUDText GetHUDRoot()
    {
        return HUDRoot;
    }

	#region 皮肤对象 //请留意如此实例化的对象如何析构!!!!!

	public void InitSkinObj(string path, GameObject parent)
    {
		GameObject skinPrefab = AssetManager.Instance.GetEnityPrefab (path);
		GameObject goSkin = UnityEngine.Object.Instantiate(skinPrefab) as GameObject;
		// The instance is not added to _uiMap, so Close, CloseAll and RemoveUI never reach it; the
		// caller must destroy it.
		goSkin.transform.SetParent(parent.transform, false);
    }

    #endregion

    #region 事件绑定
    /// <summary>
    ///给按钮加事件
    /// </summary>
    public void luaToCSharpOnDragEndDelegate(GameObject obj, LuaFunction func)
    {
      // These setters assign with =, which replaces any handler of the same kind already set on
      // obj, unlike AddListener, which adds more.
      EventTriggerListener_Definy.Get(obj).onDragEnd =VoidDelegate(func);
    }

    public void luaToCSharpOnPressDelegate(GameObject obj, LuaFunction func)
    {
        EventTriggerListener_Definy.Get(obj).onPress = BoolDelegate(func);
    }
    public void luaToCSharpOnSelectDelegate(GameObject obj, LuaFunction func)
    {
        EventTriggerListener_Definy.Get(obj).onSelect = BoolDelegate(func);
    }
    public void luaToCSharpOnEnOrExDelegate(GameObject obj, LuaFunction func)
    {
        EventTriggerListener_Definy.Get(obj).onEnterOrExit = BoolDelegate(func);
    }

    public void luaToCSharpOnDragBeginDelegate(GameObject obj, LuaFunction func)
    {
        EventTriggerListener_Definy.Get(obj).onDragBegin = VoidDelegate(func);
    }

    public void luaToCSharpVectorDelegate(GameObject obj, LuaFunction func)
    {
        EventTriggerListener_Definy.Get(obj).onDrag = VectorDelegate(func);
    }

    public void luaToCSharpVoidDelegate(GameObject obj,LuaFunction func) 
    {
        EventTriggerListener_Definy.Get(obj).onClick = VoidDelegate(func);
    }
    #endregion

    #region 事件委托
    /// <summary>
    /// //给按钮加事件的辅助函数
    /// </summary>
    public EventTriggerListener_Definy.VoidDelegate VoidDelegate(LuaFunction func)
    {
        EventTriggerListener_Definy.VoidDelegate del;
        // The delegate captures func and passes it the event's object; func is not disposed here,
        // so it stays referenced while the handler is attached.
        del = delegate(GameObject go)
        {
            func.Call(go);
        };
        return del;
    }
    public EventTriggerListener_Definy.VectorDelegate VectorDelegate(LuaFunction func)
    {
        EventTriggerListener_Definy.VectorDelegate del;
        // Passes the object and the drag vector to Lua as two arguments.
        del = delegate(GameObject go, Vector2 v)
        {
            func.Call(go, v);
        };
        return del;
    }

    public EventTriggerListener_Definy.BoolDelegate BoolDelegate(LuaFunction func)
    {
        EventTriggerListener_Definy.BoolDelegate del;
        // Passes the object and the flag to Lua as two arguments.
        del = delegate(GameObject go, bool b)
        {
            func.Call(go, b);
        };
        return del;
    }
    #endregion
}
