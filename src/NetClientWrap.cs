/// <summary>
/// Exposes Net.NetClient to Lua as the global table NetClient. Lua registers push handlers with
/// NetClient.Instance:On(id, function(msg) ... end) and removes them with Off(id).
/// </summary>
public class NetClientWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// The third argument names the Lua global. Without it the type's short name would be used,
		// which is the same "NetClient"; it is spelled out because the type lives in namespace Net.
		L.BeginClass(typeof(Net.NetClient), typeof(System.Object), "NetClient");
		L.RegFunction("On", On);
		L.RegFunction("Off", Off);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	/// <summary>
	/// Takes the instance, a message id and a handler. The id is a Lua integer cast to
	/// Protocol.MsgEnum; a Lua function is wrapped in an Action&lt;Net.ReceiveMessage&gt;, which
	/// replaces any handler registered before for that id.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int On(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			Net.NetClient obj = (Net.NetClient)LuaInterface.ToLua.CheckObject(L, 1, typeof(Net.NetClient));
			// The Lua number is cast to Int32 and then to the enum, so any fraction is dropped.
			Protocol.MsgEnum arg0 = (Protocol.MsgEnum)(System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Action<Net.ReceiveMessage> arg1 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);

			// Anything that is not a Lua function is taken as an existing delegate or nil.
			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg1 = (System.Action<Net.ReceiveMessage>)LuaInterface.ToLua.ToObject(L, 3);
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
				// The handler runs on the main thread (through Loom) with the message as its only
				// argument.
				arg1 = DelegateFactory.CreateDelegate(typeof(System.Action<Net.ReceiveMessage>), func) as System.Action<Net.ReceiveMessage>;
			}
			obj.On(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Off(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			Net.NetClient obj = (Net.NetClient)LuaInterface.ToLua.CheckObject(L, 1, typeof(Net.NetClient));
			Protocol.MsgEnum arg0 = (Protocol.MsgEnum)(System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Off(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Read-only. The first read creates the client.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, Net.NetClient.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
