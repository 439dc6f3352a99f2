/// <summary>
/// Exposes System.IO.BinaryReader so Lua can read message bodies, for example msg._reader.
/// Integral reads come back as Lua integers and ReadSingle/ReadDouble as Lua numbers.
/// </summary>
public class BinaryReaderWrap
{
	/// <summary>
	/// Binds the ten readers and __tostring onto BinaryReader's Lua class, with System.Object as
	/// its base. BeginClass opens the class that each RegFunction adds to, and EndClass closes it,
	/// so the calls must stay in this order.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.IO.BinaryReader), typeof(System.Object), null);
		L.RegFunction("ReadByte", ReadByte);
		L.RegFunction("ReadSByte", ReadSByte);
		L.RegFunction("ReadBoolean", ReadBoolean);
		L.RegFunction("ReadInt16", ReadInt16);
		L.RegFunction("ReadUInt16", ReadUInt16);
		L.RegFunction("ReadInt32", ReadInt32);
		L.RegFunction("ReadUInt32", ReadUInt32);
		L.RegFunction("ReadInt64", ReadInt64);
		L.RegFunction("ReadSingle", ReadSingle);
		L.RegFunction("ReadDouble", ReadDouble);
		// Gives the reader a __tostring metamethod, so tostring and print in Lua go through
		// tolua's op_ToString.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Every read takes only the reader in slot 1. Reading past the end of the stream raises a Lua
	/// error carrying the EndOfStreamException.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadByte(System.IntPtr L)
	{
		try
		{
			// Exactly one value must be on the stack: reader:ReadByte() passes because the colon
			// supplies the reader, while reader.ReadByte() has no self and raises.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises if slot 1 holds anything other than a BinaryReader.
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// Each read moves the stream position, so Lua must read the fields in the same order
			// and with the same widths they were written.
			System.Byte o = obj.ReadByte();
			// A byte from 0 to 255 fits a Lua integer exactly.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Turns the exception into the Lua error described above, so a failed read gives Lua
			// no value.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadSByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// The byte is read as a signed value, so 0xFF arrives as -1 here but as 255 through
			// ReadByte.
			System.SByte o = obj.ReadSByte();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadBoolean(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// BinaryReader takes any nonzero byte as true, and Lua gets a real boolean rather than
			// 0 or 1.
			System.Boolean o = obj.ReadBoolean();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// Two bytes, low byte first: 0x34 then 0x12 give 4660 (0x1234).
			System.Int16 o = obj.ReadInt16();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUInt16(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// The same two bytes read unsigned, so 0xFF 0xFF gives 65535 instead of the -1 from
			// ReadInt16.
			System.UInt16 o = obj.ReadUInt16();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// Four bytes read as a signed value: 0xFF 0xFF 0xFF 0xFF gives -1.
			System.Int32 o = obj.ReadInt32();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadUInt32(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// The same four bytes 0xFF 0xFF 0xFF 0xFF give 4294967295 here. The value widens
			// without loss, so it reaches Lua non-negative.
			System.UInt32 o = obj.ReadUInt32();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushed as a tolua int64, so all 64 bits reach Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadInt64(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// Eight bytes, low byte first. Eight 0xFF bytes read as -1, not as an unsigned value.
			System.Int64 o = obj.ReadInt64();
			LuaInterface.LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The Single is widened to a double when pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadSingle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// Four bytes. After widening, a stored 0.1f shows in Lua as 0.10000000149011612 rather
			// than 0.1.
			System.Single o = obj.ReadSingle();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReadDouble(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.IO.BinaryReader obj = (System.IO.BinaryReader)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.IO.BinaryReader));
			// Eight bytes, pushed as they are.
			System.Double o = obj.ReadDouble();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
