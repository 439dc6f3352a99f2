/// <summary>
/// Exposes LEBinaryWrite, the little-endian body builder scripts pass to LENetworkMgr.Send. Each
/// Write* call takes the instance and one value.
/// </summary>
public class LEBinaryWriteWrap
{
	/// <summary>
	/// Registers fifteen writers, the constructor New and __tostring. Lua calls LEBinaryWrite.New()
	/// to start a fresh body.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LEBinaryWrite), typeof(System.Object), null);
		L.RegFunction("WriteBool", WriteBool);
		L.RegFunction("WriteByte", WriteByte);
		L.RegFunction("WriteDecimal", WriteDecimal);
		L.RegFunction("WriteDouble", WriteDouble);
		L.RegFunction("WriteFloat", WriteFloat);
		L.RegFunction("WriteInt", WriteInt);
		L.RegFunction("WriteLong", WriteLong);
		L.RegFunction("WriteSbyte", WriteSbyte);
		L.RegFunction("WriteShort", WriteShort);
		L.RegFunction("WriteUshort", WriteUshort);
		L.RegFunction("WriteString", WriteString);
		L.RegFunction("WriteUint", WriteUint);
		L.RegFunction("WriteUlong", WriteUlong);
		L.RegFunction("WriteUlongForString", WriteUlongForString);
		L.RegFunction("WriteLEUlong", WriteLEUlong);
		L.RegFunction("New", _CreateLEBinaryWrite);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Takes no arguments; the writer starts on an empty MemoryStream.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLEBinaryWrite(System.IntPtr L)
	{
		try
		{
			// Counts the arguments passed. A colon call, LEBinaryWrite:New(), passes the class
			// table as one argument and is refused.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LEBinaryWrite obj = new LEBinaryWrite();
				// Hands Lua the new writer, which Lua then passes as slot 1 to each Write call.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Raises a Lua error with this message; the return only satisfies the C#
				// signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LEBinaryWrite.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The value must be a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteBool(System.IntPtr L)
	{
		try
		{
			// The writer and the value must both be present: writer:WriteBool(true) passes, while
			// writer.WriteBool(true) is one short and raises.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));

			// A 1, a 0 or nil fails here; only true or false passes.
			if (!LuaInterface.TypeChecker.CheckTypes(L, 2, typeof(System.Boolean)))
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "bad argument #2 to LEBinaryWrite.WriteBool (boolean expected)");
			}

			System.Boolean arg0 = (System.Boolean)LuaInterface.ToLua.ToObject(L, 2);
			obj.WriteBool(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The numeric writers read a Lua number and cast it to the parameter type, dropping any
	/// fraction. Range is not checked: 8- and 16-bit types wrap (300 becomes 44 for a byte), while
	/// UInt32 clamps (-1 becomes 0).
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// luaL_checknumber raises for a value that is not a number, and the cast then drops
			// the fraction, so 2.9 writes 2.
			System.Byte arg0 = (System.Byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteByte(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Goes through a double, so only about 15 significant digits survive.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteDecimal(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// The conversion from double to Decimal raises OverflowException for NaN, infinity or
			// a value beyond Decimal's range, and the catch turns that into a Lua error.
			System.Decimal arg0 = (System.Decimal)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteDecimal(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// A Lua number is already a double, so it is written unchanged.
			System.Double arg0 = (System.Double)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteDouble(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteFloat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// Narrowed to four bytes: 0.1 from Lua is written as 0.1f, and 1e39 becomes infinity.
			System.Single arg0 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteFloat(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// 2.5 writes 2, and -2.5 writes -2, since the cast truncates toward zero.
			System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteInt(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Read as a tolua int64 rather than a double, so all 64 bits survive. A float with a fraction
	/// raises.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteLong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// Also takes a plain Lua number: 5 writes the eight bytes of 5.
			System.Int64 arg0 = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			obj.WriteLong(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteSbyte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// -1 writes the single byte 0xFF.
			System.SByte arg0 = (System.SByte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteSbyte(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteShort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// -2 writes 0xFE then 0xFF, low byte first.
			System.Int16 arg0 = (System.Int16)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteShort(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUshort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// 513 (0x0201) writes 0x01 then 0x02.
			System.UInt16 arg0 = (System.UInt16)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteUshort(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Writes a UInt16 byte count and the UTF-8 bytes. nil writes an empty string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// The UInt16 prefix holds at most 65535, which counts UTF-8 bytes, not characters: "é"
			// takes two.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.WriteString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// 4294967295 is the largest value this parameter holds.
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteUint(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a UInt32, as the C# method does, and writes it as eight bytes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUlong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// Since the argument is a UInt32, a larger 64-bit value has to come through WriteLong,
			// WriteUlongForString or WriteLEUlong.
			System.UInt32 arg0 = (System.UInt32)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.WriteUlong(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the value as decimal text, for 64-bit values Lua cannot hold exactly. Text that is not
	/// an unsigned 64-bit number raises.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteUlongForString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// For example, "18446744073709551615" is the largest text accepted, while "-1" or
			// "12a" raises through the catch.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.WriteUlongForString(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int WriteLEUlong(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LEBinaryWrite obj = (LEBinaryWrite)LuaInterface.ToLua.CheckObject(L, 1, typeof(LEBinaryWrite));
			// Slot 2 must hold an LEUlong object; a Lua number or string raises here.
			LEUlong arg0 = (LEUlong)LuaInterface.ToLua.CheckObject(L, 2, typeof(LEUlong));
			obj.WriteLEUlong(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			// Exceptions from the writer itself also become Lua errors here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
