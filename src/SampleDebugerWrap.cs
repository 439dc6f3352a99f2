/// <summary>
/// Exposes SampleDebuger's static logging methods and a zero-argument constructor to Lua through
/// ToLua. Register adds each callback to the class table between BeginClass and EndClass. Every
/// callback works the same way. It reads its arguments from the Lua stack and checks their count
/// and, for overloaded names, their types. It then calls the matching static method and returns the
/// number of values it pushed back to Lua. Any managed exception is caught and turned into a Lua
/// error, so it never unwinds through the native Lua frames.
/// </summary>
public class SampleDebugerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction call must stay between BeginClass and EndClass so that it lands on the
		// SampleDebuger table instead of somewhere else.
		L.BeginClass(typeof(SampleDebuger), typeof(System.Object));
		L.RegFunction("Log", Log);
		L.RegFunction("LogColor", LogColor);
		L.RegFunction("LogGreen", LogGreen);
		L.RegFunction("LogRed", LogRed);
		L.RegFunction("LogBlue", LogBlue);
		L.RegFunction("LogError", LogError);
		L.RegFunction("LogWarning", LogWarning);
		L.RegFunction("New", _CreateSampleDebuger);
		// The shared ToLua helper lets tostring() work on instances created through New.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Native Lua calls this method through a function pointer, so AOT platforms need the attribute
	/// to emit a callable entry point.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSampleDebuger(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed. New accepts only zero, so a
			// call like New(x) falls through to the error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SampleDebuger obj = new SampleDebuger();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one result, the new object, was pushed.
				return 1;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SampleDebuger.New");
		}
		catch (System.Exception e)
		{
			// This turns the managed exception into a Lua error that the calling script can see.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Log(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The overload is chosen first by argument count and then by type. Log("hi") takes
			// this branch, Log("hi", someGameObject) takes the next one, and three arguments reach
			// the throw.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Object)))
			{
				// ToVarObject converts any Lua value, such as a number, string or table, into a
				// boxed C# object, so callers can log plain Lua values.
				System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				SampleDebuger.Log(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Object), typeof(UnityEngine.Object)))
			{
				System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
				SampleDebuger.Log(arg0, arg1);
				return 0;
			}

			// This runs when no overload matched, and it reports the mismatch as a Lua error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SampleDebuger.Log");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogColor(System.IntPtr L)
	{
		try
		{
			// LogColor has only one signature, so a fixed count check replaces overload dispatch,
			// and both arguments are required.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			// The second argument must be a Lua string, and it is passed to LogColor as it is.
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			SampleDebuger.LogColor(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogGreen(System.IntPtr L)
	{
		try
		{
			// LogGreen, LogRed and LogBlue share this shape: exactly one argument of any Lua type.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			SampleDebuger.LogGreen(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogRed(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			SampleDebuger.LogRed(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogBlue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			SampleDebuger.LogBlue(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogError(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// This uses the same count-then-type dispatch as Log, with one or two arguments.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Object)))
			{
				System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				SampleDebuger.LogError(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Object), typeof(UnityEngine.Object)))
			{
				System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
				SampleDebuger.LogError(arg0, arg1);
				return 0;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SampleDebuger.LogError");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogWarning(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// This uses the same count-then-type dispatch as Log, with one or two arguments.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Object)))
			{
				System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				SampleDebuger.LogWarning(arg0);
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Object), typeof(UnityEngine.Object)))
			{
				System.Object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
				UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
				SampleDebuger.LogWarning(arg0, arg1);
				return 0;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SampleDebuger.LogWarning");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
