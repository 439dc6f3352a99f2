/// <summary>
/// Binds VoiceChat to a tolua Lua state. Register declares the class with MonoBehaviour as its
/// base, maps each Lua name to a static C function, and pairs each static field with a getter and
/// setter. Every wrapper reads its arguments from the Lua stack, calls the C# member, pushes any
/// result and returns the number of values pushed. Exceptions are caught in each wrapper and handed
/// to toluaL_exception instead of crossing into native Lua. Instance has no setter, so Lua can read
/// it but not assign it.
/// </summary>
public class VoiceChatWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass must bracket all the RegFunction and RegVar calls so the entries
		// attach to this class table.
		L.BeginClass(typeof(VoiceChat), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("PauseMusic", new LuaInterface.LuaCSFunction(PauseMusic));
		L.RegFunction("ResumeMusic", new LuaInterface.LuaCSFunction(ResumeMusic));
		L.RegFunction("LuaToCSharp_RecordSound", new LuaInterface.LuaCSFunction(LuaToCSharp_RecordSound));
		L.RegFunction("LuaToCSharp_CancelSound", new LuaInterface.LuaCSFunction(LuaToCSharp_CancelSound));
		L.RegFunction("LuaToCSharp_StopSound", new LuaInterface.LuaCSFunction(LuaToCSharp_StopSound));
		L.RegFunction("CSharpToLua_SendMsgCToS", new LuaInterface.LuaCSFunction(CSharpToLua_SendMsgCToS));
		L.RegFunction("LuaToCSharp_PlaySound", new LuaInterface.LuaCSFunction(LuaToCSharp_PlaySound));
		// __eq and __tostring are Lua metamethods, so == and tostring on a VoiceChat value in Lua
		// run through these functions.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter for a static field; a null setter makes the
		// field read-only from Lua.
		L.RegVar("voice", new LuaInterface.LuaCSFunction(get_voice), new LuaInterface.LuaCSFunction(set_voice));
		L.RegVar("GameID", new LuaInterface.LuaCSFunction(get_GameID), new LuaInterface.LuaCSFunction(set_GameID));
		L.RegVar("ZoneID", new LuaInterface.LuaCSFunction(get_ZoneID), new LuaInterface.LuaCSFunction(set_ZoneID));
		L.RegVar("UserID", new LuaInterface.LuaCSFunction(get_UserID), new LuaInterface.LuaCSFunction(set_UserID));
		L.RegVar("maxTime", new LuaInterface.LuaCSFunction(get_maxTime), new LuaInterface.LuaCSFunction(set_maxTime));
		L.RegVar("minTime", new LuaInterface.LuaCSFunction(get_minTime), new LuaInterface.LuaCSFunction(set_minTime));
		L.RegVar("gameName", new LuaInterface.LuaCSFunction(get_gameName), new LuaInterface.LuaCSFunction(set_gameName));
		L.RegVar("gameServerID", new LuaInterface.LuaCSFunction(get_gameServerID), new LuaInterface.LuaCSFunction(set_gameServerID));
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native code call this function back on AOT platforms such as iOS.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PauseMusic(System.IntPtr L)
	{
		try
		{
			// A colon call in Lua passes the object as argument 1, so any count other than exactly
			// one fails here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects argument 1 unless it is a VoiceChat, before any member is
			// called.
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			obj.PauseMusic();
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ResumeMusic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			obj.ResumeMusic();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LuaToCSharp_RecordSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			// The other one-argument wrappers follow this same shape and differ only in the member
			// they call.
			obj.LuaToCSharp_RecordSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LuaToCSharp_CancelSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			obj.LuaToCSharp_CancelSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LuaToCSharp_StopSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			obj.LuaToCSharp_StopSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CSharpToLua_SendMsgCToS(System.IntPtr L)
	{
		try
		{
			// Two arguments are required: the object, and a SoundModel that is type-checked at
			// index 2 before CSharpToLua_SendMsgCToS runs.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			SoundModel arg0 = (SoundModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SoundModel));
			obj.CSharpToLua_SendMsgCToS(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LuaToCSharp_PlaySound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			VoiceChat obj = (VoiceChat)LuaInterface.ToLua.CheckObject(L, 1, typeof(VoiceChat));
			// Argument 2 is read as a string and passed through unchanged as the sound to play.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LuaToCSharp_PlaySound(arg0);
			return 0;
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
			// ToObject does no type check; a non-Unity value makes the cast throw, and the catch
			// passes that to toluaL_exception.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object equality, so two references match only if they are the same
			// object, and two destroyed objects also compare equal.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean is pushed, so the wrapper returns 1.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_voice(System.IntPtr L)
	{
		try
		{
			// Static getters ignore their arguments, push the field's current value and return 1.
			LuaInterface.ToLua.PushObject(L, VoiceChat.voice);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_GameID(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, VoiceChat.GameID);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_ZoneID(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, VoiceChat.ZoneID);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_UserID(System.IntPtr L)
	{
		try
		{
			// The 64-bit push keeps UserID exact; a plain Lua double would lose digits above 2^53.
			LuaInterface.LuaDLL.tolua_pushint64(L, VoiceChat.UserID);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_maxTime(System.IntPtr L)
	{
		try
		{
			// The float widens to a double without loss when it is pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, VoiceChat.maxTime);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_minTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushnumber(L, VoiceChat.minTime);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_gameName(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, VoiceChat.gameName);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_gameServerID(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, VoiceChat.gameServerID);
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
			LuaInterface.ToLua.Push(L, VoiceChat.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_voice(System.IntPtr L)
	{
		try
		{
			// Setters take the assigned value from stack index 2, push nothing and return 0.
			GCloudSDK.GVoice v = (GCloudSDK.GVoice)LuaInterface.ToLua.CheckObject(L, 2, typeof(GCloudSDK.GVoice));
			VoiceChat.voice = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_GameID(System.IntPtr L)
	{
		try
		{
			// luaL_checknumber returns a double, and the cast truncates toward zero, so assigning
			// 3.9 stores 3.
			int v = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			VoiceChat.GameID = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_ZoneID(System.IntPtr L)
	{
		try
		{
			int v = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			VoiceChat.ZoneID = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_UserID(System.IntPtr L)
	{
		try
		{
			// The value is read as a 64-bit integer so large IDs keep every digit.
			long v = LuaInterface.LuaDLL.tolua_checkint64(L, 2);
			VoiceChat.UserID = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_maxTime(System.IntPtr L)
	{
		try
		{
			// Narrowing to float keeps about seven significant digits, so 1.23456789 becomes about
			// 1.234568.
			float v = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			VoiceChat.maxTime = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_minTime(System.IntPtr L)
	{
		try
		{
			float v = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			VoiceChat.minTime = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_gameName(System.IntPtr L)
	{
		try
		{
			// An argument that CheckString rejects lands in the catch and is passed to
			// toluaL_exception.
			string v = LuaInterface.ToLua.CheckString(L, 2);
			VoiceChat.gameName = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_gameServerID(System.IntPtr L)
	{
		try
		{
			string v = LuaInterface.ToLua.CheckString(L, 2);
			VoiceChat.gameServerID = v;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
