/// <summary>
/// Exposes SoundModel to Lua through tolua. Register declares the class and binds each Lua-visible
/// name to a static callback. Each callback reads its arguments from the Lua stack, calls or
/// accesses the SoundModel member, and returns how many values it pushed. Instance methods and
/// fields take the object at stack index 1, so Lua must use colon syntax or pass the object first.
/// Every callback catches C# exceptions and turns them into Lua errors through toluaL_exception.
/// </summary>
public class SoundModelWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the Lua table for SoundModel with System.Object as its base; every RegFunction and
		// RegVar call after this attaches to that table until EndClass closes it.
		L.BeginClass(typeof(SoundModel), typeof(System.Object), null);
		L.RegFunction("GetSoundId", GetSoundId);
		L.RegFunction("GetSoundVolume", GetSoundVolume);
		L.RegFunction("GetSoundTime", GetSoundTime);
		L.RegFunction("GetSoundText", GetSoundText);
		L.RegFunction("PlaySound", PlaySound);
		L.RegFunction("New", _CreateSoundModel);
		// Routes Lua's tostring on a SoundModel to ToLua.op_ToString.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter callback, so reading or assigning the field from
		// Lua runs the matching get_ or set_ function below.
		L.RegVar("soundID", get_soundID, set_soundID);
		L.RegVar("soundVolume", get_soundVolume, set_soundVolume);
		L.RegVar("soundText", get_soundText, set_soundText);
		L.RegVar("soundTime", get_soundTime, set_soundTime);
		// Instance has no setter, so Lua can read the static SoundModel.Instance but has no
		// callback for assigning it.
		L.RegVar("Instance", get_Instance, null);
		L.RegVar("Sounder", get_Sounder, set_Sounder);
		L.EndClass();
	}

	/// <summary>
	/// Backs SoundModel.New. With an empty stack it builds a SoundModel and pushes it as the one
	/// return value. Any argument raises the ctor error; SoundModel:New() passes the class table as
	/// self, so the count is 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSoundModel(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SoundModel obj = new SoundModel();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SoundModel.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the C# exception into a Lua error so it does not unwind through the native
			// Lua call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects exactly two stack values, as obj:GetSoundId("x") supplies: the SoundModel at index 1
	/// and a string at index 2. It returns 0, so Lua gets no value back even though the name starts
	/// with Get. GetSoundTime and GetSoundText follow the same pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSoundId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SoundModel obj = (SoundModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundModel));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.GetSoundId(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as GetSoundId but takes a number. luaL_checknumber yields a double that is
	/// narrowed to float, so 0.1 arrives as the nearest Single rather than exactly 0.1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSoundVolume(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SoundModel obj = (SoundModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundModel));
			System.Single arg0 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.GetSoundVolume(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSoundTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SoundModel obj = (SoundModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundModel));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.GetSoundTime(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSoundText(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SoundModel obj = (SoundModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundModel));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.GetSoundText(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object itself, so CheckArgsCount(L, 1) rejects a call with any extra
	/// argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SoundModel obj = (SoundModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundModel));
			obj.PlaySound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getters read index 1 with ToObject and cast it. With a nil self, o stays null, the field
	/// access throws, and the catch reports the nil-index message. A non-SoundModel value fails the
	/// cast while o is set, so that exception's own message is used.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.String ret = obj.soundID;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundVolume(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.Single ret = obj.soundVolume;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundVolume on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundText(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.String ret = obj.soundText;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundText on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_soundTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.Single ret = obj.soundTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundTime on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Reads the static SoundModel.Instance, so it needs no self object and pushes whatever
	/// Instance holds at call time.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.PushObject(L, SoundModel.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sounder(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.String ret = obj.Sounder;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sounder on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters handle index 1 the same way as the getters and take the new value from index 2. They
	/// return 0 because an assignment produces no Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.soundID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundVolume(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			// The Lua number is narrowed to float here, as in GetSoundVolume.
			System.Single arg0 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.soundVolume = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundVolume on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundText(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.soundText = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundText on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_soundTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.Single arg0 = (System.Single)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.soundTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index soundTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_Sounder(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundModel obj = (SoundModel)o;
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Sounder = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sounder on a nil value" : e.Message);
		}
	}
}
