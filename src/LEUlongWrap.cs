/// <summary>
/// Exposes LEUlong, the 64-bit unsigned value scripts build and read. ulValue crosses to Lua as a
/// signed 64-bit integer; ToString and ReadUInt64 give the unsigned value as decimal text.
/// </summary>
public class LEUlongWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LEUlong), typeof(System.Object), null);
		L.RegFunction("ReadUInt64", ReadUInt64);
		L.RegFunction("ToString", ToString);
		L.RegFunction("AddFor64", AddFor64);
		L.RegFunction("AddFor32", AddFor32);
		L.RegFunction("MinusFor64", MinusFor64);
		L.RegFunction("MinusFor32", MinusFor32);
		L.RegFunction("MulFor64", MulFor64);
		L.RegFunction("MulFor32", MulFor32);
		L.RegFunction("DivFor64", DivFor64);
		L.RegFunction("DivFor32", DivFor32);
		L.RegFunction("New", _CreateLEUlong);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("ulValue", get_ulValue, set_ulValue);
		L.EndClass();
	}

	/// <summary>
	/// New() starts at zero; New(reader) reads eight little-endian bytes from a BinaryReader.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLEUlong(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LEUlong obj = new LEUlong();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.IO.BinaryReader)))
			{
				System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaInterface.ToLua.ToObject(L, 1);
				LEUlong obj = new LEUlong(arg0);
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LEUlong.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Static: reads eight bytes and returns the unsigned value as decimal text, which keeps values
	/// above 2^63 intact.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUInt64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			System.String o = LEUlong.ReadUInt64(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Calls LEUlong's own ToString through an LEUlong reference, so Lua gets the number as text.
	/// The __tostring metamethod goes through object.ToString and gives the type name instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			System.String o = obj.ToString();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The *For64 methods take another LEUlong and the *For32 methods a Lua number cast to Int32.
	/// All change the instance in place and return nothing; a nil LEUlong raises.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddFor64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			LEUlong arg0 = (LEUlong)LuaInterface.ToLua.CheckObject(L, 2, typeof(LEUlong));
			obj.AddFor64(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddFor32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.AddFor32(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MinusFor64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			LEUlong arg0 = (LEUlong)LuaInterface.ToLua.CheckObject(L, 2, typeof(LEUlong));
			obj.MinusFor64(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MinusFor32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MinusFor32(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MulFor64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			LEUlong arg0 = (LEUlong)LuaInterface.ToLua.CheckObject(L, 2, typeof(LEUlong));
			obj.MulFor64(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int MulFor32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MulFor32(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Dividing by zero raises a Lua error carrying the DivideByZeroException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DivFor64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			LEUlong arg0 = (LEUlong)LuaInterface.ToLua.CheckObject(L, 2, typeof(LEUlong));
			obj.DivFor64(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DivFor32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEUlong obj = (LEUlong)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEUlong));
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DivFor32(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushed as a tolua int64: values above 2^63 - 1 appear in Lua as negative integers.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ulValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LEUlong obj = (LEUlong)o;
			System.UInt64 ret = obj.ulValue;
			LuaInterface.LuaDLL.tolua_pushint64(L, (System.Int64)ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ulValue on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Takes a Lua integer (or an integral float); a negative one wraps to the matching unsigned
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ulValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LEUlong obj = (LEUlong)o;
			System.UInt64 arg0 = (System.UInt64)LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.ulValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ulValue on a nil value" : e.Message);
		}
	}
}
