/// <summary>
/// Exposes PlayerModel; Lua reaches the local player through PlayerModel.Player. GuideID can be
/// set from Lua, LV, PlayerID and Name are read-only here.
/// </summary>
public class PlayerModelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(PlayerModel), typeof(System.Object), null);
		// These three take only the instance and return nothing, so Lua calls them with colon
		// syntax and no arguments.
		L.RegFunction("InitPlayerData", InitPlayerData);
		L.RegFunction("UpLvChange", UpLvChange);
		L.RegFunction("UpHeadIDChange", UpHeadIDChange);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Player has a C# setter, but only the getter is exposed.
		L.RegVar("Player", get_Player, null);
		// GuideID is the only property given a setter here.
		L.RegVar("GuideID", get_GuideID, set_GuideID);
		L.RegVar("LV", get_LV, null);
		L.RegVar("PlayerID", get_PlayerID, null);
		L.RegVar("Name", get_Name, null);
		L.EndClass();
	}

	/// <summary>
	/// Fills the player from the Lua PlayerManager functions, which must already be loaded.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitPlayerData(System.IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance, is accepted; any extra argument raises.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PlayerModel obj = (PlayerModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(PlayerModel));
			obj.InitPlayerData();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpLvChange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PlayerModel obj = (PlayerModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(PlayerModel));
			obj.UpLvChange();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpHeadIDChange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PlayerModel obj = (PlayerModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(PlayerModel));
			obj.UpHeadIDChange();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Read-only. The first read creates the player.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Player(System.IntPtr L)
	{
		try
		{
			// PushObject is used because PlayerModel is a plain C# object, registered with
			// System.Object as its base.
			LuaInterface.ToLua.PushObject(L, PlayerModel.Player);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GuideID(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type. A nil self gives o == null, the cast yields null,
			// reading GuideID throws NullReferenceException, and the catch replaces the message
			// with the nil-index text; a value of another type fails the cast instead, and its own
			// message is kept.
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerModel obj = (PlayerModel)o;
			System.UInt32 ret = obj.GuideID;
			// Every UInt32 value reaches Lua unchanged as an integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuideID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_LV(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerModel obj = (PlayerModel)o;
			System.UInt16 ret = obj.LV;
			// LV is a UInt16, so Lua sees 0 to 65535.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LV on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The UInt64 id is pushed as a tolua int64, so ids above 2^63 - 1 appear negative in Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_PlayerID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerModel obj = (PlayerModel)o;
			System.UInt64 ret = obj.PlayerID;
			// For example, an id of 18446744073709551615 arrives in Lua as -1; set_ulValue-style
			// wrapping back is needed to recover it.
			LuaInterface.LuaDLL.tolua_pushint64(L, (System.Int64)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PlayerID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerModel obj = (PlayerModel)o;
			System.String ret = obj.Name;
			// The string is copied into Lua, so later changes to Name on the C# side do not reach
			// a string Lua already holds.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Takes a Lua number cast to UInt32, e.g. PlayerModel.Player.GuideID = 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GuideID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			PlayerModel obj = (PlayerModel)o;
			// The Lua number is cast straight to UInt32, so any fraction is dropped: 3.7 stores 3.
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.GuideID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// As in the getters, a nil self makes the assignment throw, and the message is
			// replaced because o is null.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuideID on a nil value" : e.Message);
		}
	}
}
