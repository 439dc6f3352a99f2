/// <summary>
/// Exposes LoginData, the login's sign and time, to Lua. Instance methods expect the component in
/// stack slot 1, which Lua colon syntax supplies.
/// </summary>
public class LoginDataWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar between BeginClass and EndClass is added to the LoginData
		// table, so new members must be registered inside that pair.
		L.BeginClass(typeof(LoginData), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("GetSign", GetSign);
		L.RegFunction("GetTime", GetTime);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// No setter is passed, so Lua can read Instance but has no way to assign it.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSign(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LoginData obj = (LoginData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginData));
			string o = obj.GetSign();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LoginData obj = (LoginData)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginData));
			uint o = obj.GetTime();
			// The uint becomes a Lua number; every uint up to 4294967295 fits a double exactly, so
			// no time value changes on the way.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject accepts nil, so comparing with nil works; a value that is not a
			// UnityEngine.Object fails the cast and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's == on UnityEngine.Object also treats a destroyed component as equal to null.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, LoginData.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
