/// <summary>
/// Exposes SysUtil to Lua through tolua, registering three static helpers and a parameterless
/// constructor in the SysUtil table; each callback checks its Lua arguments, calls SysUtil, pushes
/// at most one result and turns any C# exception into a Lua error.
/// </summary>
public class SysUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SysUtil), typeof(System.Object), null);
		L.RegFunction("GetEnumWithInt", GetEnumWithInt);
		L.RegFunction("GetPlatformName", GetPlatformName);
		L.RegFunction("FindChild", FindChild);
		L.RegFunction("New", _CreateSysUtil);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Like SoundModel.New, this succeeds only when the stack is empty, so SysUtil.New() works and
	/// SysUtil:New() fails.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSysUtil(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SysUtil obj = new SysUtil();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SysUtil.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// ToVarObject accepts any Lua value at index 1 as an object, and the int result is pushed as a
	/// Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetEnumWithInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			int o = SysUtil.GetEnumWithInt(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetPlatformName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.String o = SysUtil.GetPlatformName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static helper called with dot syntax. Index 1 must be a GameObject and index 2 a string, and
	/// the GameObject returned by SysUtil.FindChild is pushed as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int FindChild(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = SysUtil.FindChild(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
