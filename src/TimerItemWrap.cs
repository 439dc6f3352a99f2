/// <summary>
/// Exposes TimerItem's Lua-driven countdown. Lua reaches the component through its GameObject
/// (GameObjectWrap's GetComponent).
/// </summary>
public class TimerItemWrap
{
	/// <summary>
	/// Registers TimerItem with MonoBehaviour as its base class; __eq routes Lua's == through
	/// op_Equality below.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TimerItem), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("StartWithData", StartWithData);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// (self, duration, tick, end, owner): the tick and end functions and the owner table may be nil.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StartWithData(System.IntPtr L)
	{
		try
		{
			// Exactly five arguments are required, so a Lua caller must pass nil explicitly for
			// any callback or owner it leaves out.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			TimerItem obj = (TimerItem)LuaInterface.ToLua.CheckObject(L, 1, typeof(TimerItem));
			// The duration is truncated toward zero, so 2.9 becomes 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.ToLuaFunction(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 4);
			LuaInterface.LuaTable arg3 = (LuaInterface.LuaTable)LuaInterface.ToLua.CheckObject(L, 5, typeof(LuaInterface.LuaTable));
			obj.StartWithData(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			// Any exception, including a failed argument check, is returned to Lua as a Lua error.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject accepts nil on either side; a value that is not an engine object fails the
			// cast and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, so a destroyed TimerItem compares equal
			// to nil.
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
