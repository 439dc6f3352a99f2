/// <summary>
/// Exposes GameObject.GetComponent(string) as tolua's GameObject wrap does, so that Lua reaches a
/// component (a TimerItem, say) on an object it holds: a panel from UGuiManager.Open or a child from
/// SysUtil.FindChild; and Find, SetActive and activeSelf, so that Lua opens and closes a list of a
/// panel (gUIExpressionList).
/// </summary>
public class GameObjectWrap
{
	/// <summary>
	/// Registers GameObject with UnityEngine.Object as its base. activeSelf gets a getter and a
	/// null setter, so it is read-only from Lua.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.GameObject), typeof(UnityEngine.Object));
		L.RegFunction("GetComponent", GetComponent);
		L.RegFunction("Find", Find);
		L.RegFunction("SetActive", SetActive);
		// Routes == between two GameObject handles to Unity's Object equality.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("activeSelf", get_activeSelf, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetComponent(System.IntPtr L)
	{
		try
		{
			// Needs the object and a type name, as in go:GetComponent("TimerItem").
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Looks the component up by type name. A name with no matching component yields null,
			// which reaches Lua as nil.
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Unity's Find searches active objects only, so a hidden panel comes back as nil.
			UnityEngine.GameObject o = UnityEngine.GameObject.Find(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetActive(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));

			// The type check comes before the cast below, so a number or nil gets a readable Lua
			// error instead of an InvalidCastException.
			if (!LuaInterface.TypeChecker.CheckTypes(L, 2, typeof(System.Boolean)))
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "bad argument #2 to GameObject.SetActive (boolean expected)");
			}

			bool arg0 = (bool)LuaInterface.ToLua.ToObject(L, 2);
			obj.SetActive(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_activeSelf(System.IntPtr L)
	{
		// Declared outside the try so that the catch can tell a nil receiver from another failure.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)o;
			bool ret = obj.activeSelf;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index activeSelf on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == compares the engine objects, so two Lua handles to one
			// GameObject are equal.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
