/*
 * Owns the single Lua VM. Initialize creates the persistent host object, whose Awake builds the
 * state, opens native libraries and binds C# types. Its Start then adds search paths, runs
 * GameStart from Main.lua, attaches the LuaLooper and emits LuaMangager_Started. Instance stays
 * null until Initialize is called. Other classes reach Lua through CallFunction, GetTable and
 * EmitL, and Close tears down the looper before the state.
 */
using UnityEngine;
using LuaInterface;

public class LuaManager : UEventEmitter
{
    static LuaManager _instance;

    public static void Initialize()
    {
        if (_instance == null)
        {
            _instance = new GameObject("LuaManager(Singleton)").AddComponent<LuaManager>();
        }
    }

    public static LuaManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private LuaState lua;
    private LuaLooper loop;

    void Awake()
    {
        lua = new LuaState();
        OpenLibs();
        // OpenCJson leaves the _LOADED table on the stack, so the stack is reset to empty here.
        lua.LuaSetTop(0);

        LuaBinder.Bind(lua);
        LuaCoroutine.Register(lua, this);

        DontDestroyOnLoad(gameObject);
    }


    // Use this for initialization
    void Start()
    {
        InitLuaPath();
        lua.Start();
        StartMain();
        StartLooper();
        Emit("LuaMangager_Started");
    }


    void StartLooper()
    {
        loop = gameObject.AddComponent<LuaLooper>();
        loop.luaState = lua;
    }

    //cjson 比较特殊，只new了一个table，没有注册库，这里注册一下
    protected void OpenCJson()
    {
        // Pushes the registry's _LOADED table. Each OpenLibs then pushes a module table, and
        // LuaSetField(-2, ...) stores it there under its name, so require finds cjson and
        // cjson.safe.
        lua.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        lua.OpenLibs(LuaDLL.luaopen_cjson);
        lua.LuaSetField(-2, "cjson");

        lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
        lua.LuaSetField(-2, "cjson.safe");
    }

    void StartMain()
    {
        lua.DoFile("Main.lua");

        LuaFunction main = lua.GetFunction("GameStart", true);
        main.Call();
        main.Dispose();
        main = null;
    }

    void OpenLibs()
    {
        lua.OpenLibs(LuaDLL.luaopen_pb);
        lua.OpenLibs(LuaDLL.luaopen_lpeg);
        lua.OpenLibs(LuaDLL.luaopen_bit);
        lua.OpenLibs(LuaDLL.luaopen_socket_core);
        OpenCJson();
    }

    void InitLuaPath()
    {
        // The search paths are added before Main.lua runs, so that file and the files it requires
        // can be found.
        lua.AddSearchPath(FileUtil.GetAssetPath() + "/Lua/Library");
        lua.AddSearchPath(FileUtil.GetAssetPath() + "/Lua");
    }

    public object[] DoFile(string filename)
    {
        return lua.DoFile(filename);
    }

    public object[] CallFunction(string funcName, params object[] args)
    {
        LuaFunction func = lua.GetFunction(funcName, true);
        if (func != null)
        {
            try
            {
                return func.Call(args);
            }
            finally
            {
                // The finally block releases the function reference even when the call throws.
                func.Dispose();
            }
        }
        return null;
    }

    public void EmitL(string eventName, object arg)
    {
        CallFunction("LEventDispatcher.Fire", eventName, arg);
    }

    public LuaTable GetTable(string tableName)
    {
        return lua.GetTable(tableName, true);
    }

    public void LuaGC()
    {
        lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
    }

    public void Close()
    {
        loop.Destroy();
        loop = null;

        lua.Dispose();
        lua = null;
    }
}
