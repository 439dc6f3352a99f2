/// <summary>
/// Exposes Net.ReceiveMessage, the frame a NetClient handler receives. Lua reads the body through
/// msg._reader after the head has been read.
/// </summary>
public class ReceiveMessageWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Net.ReceiveMessage), typeof(System.Object), null);
		L.RegFunction("GetID", GetID);
		L.RegFunction("ReadHead", ReadHead);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// The null setter makes _reader read-only from Lua.
		L.RegVar("_reader", get__reader, null);
		L.EndClass();
	}

	/// <summary>
	/// The id is a UInt32, pushed as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Net.ReceiveMessage obj = (Net.ReceiveMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(Net.ReceiveMessage));
			System.UInt32 o = obj.GetID();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads the 4-byte id. NetClient has already done this for the messages it dispatches, so a
	/// second call would consume body bytes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadHead(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			Net.ReceiveMessage obj = (Net.ReceiveMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(Net.ReceiveMessage));
			obj.ReadHead();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get__reader(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			Net.ReceiveMessage obj = (Net.ReceiveMessage)o;
			System.IO.BinaryReader ret = obj._reader;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _reader on a nil value" : e.Message);
		}
	}
}
