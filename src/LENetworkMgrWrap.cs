/// <summary>
/// Exposes the LENetworkMgr component, which sends script-built LEBinaryWrite bodies through
/// NetClient and reads length-prefixed strings.
/// </summary>
public class LENetworkMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LENetworkMgr), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Send", Send);
		L.RegFunction("SendIM", SendIM);
		L.RegFunction("ReadString", ReadString);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	/// <summary>
	/// Takes the instance, a message id and the LEBinaryWrite holding the body. The id is a Lua
	/// number cast to UInt16, so values above 65535 wrap.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Send(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LENetworkMgr obj = (LENetworkMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(LENetworkMgr));
			System.UInt16 arg0 = (System.UInt16)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LEBinaryWrite arg1 = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 3, typeof(LEBinaryWrite));
			obj.Send(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same arguments as Send, sent on the IM connection.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SendIM(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LENetworkMgr obj = (LENetworkMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(LENetworkMgr));
			System.UInt16 arg0 = (System.UInt16)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LEBinaryWrite arg1 = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 3, typeof(LEBinaryWrite));
			obj.SendIM(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static, so Lua calls it with a dot: the reader, then true for UTF-16 or false for UTF-8.
	/// The flag must be a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));

			if (!LuaInterface.TypeChecker.CheckTypes(L, 2, typeof(System.Boolean)))
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "bad argument #2 to LENetworkMgr.ReadString (boolean expected)");
			}

			System.Boolean arg1 = (System.Boolean)LuaInterface.ToLua.ToObject(L, 2);
			System.String o = LENetworkMgr.ReadString(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Uses UnityEngine.Object's == overload, so a destroyed component compares equal to nil.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Read-only. The first read creates the hosting GameObject, so it belongs on the main thread.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, LENetworkMgr.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
