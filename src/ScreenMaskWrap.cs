/// <summary>
/// Binds the ScreenMask MonoBehaviour to Lua: two overloads of Show, TimeUp, Hide, HideEx, an
/// equality metamethod and a read-only Instance property. Instance methods expect the ScreenMask in
/// stack slot 1, as a colon call provides. Every callback converts managed exceptions into Lua
/// errors.
/// </summary>
public class ScreenMaskWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ScreenMask), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Show", Show);
		L.RegFunction("TimeUp", TimeUp);
		L.RegFunction("Hide", Hide);
		L.RegFunction("HideEx", HideEx);
		// __eq uses UnityEngine.Object's overloaded ==, so Unity's rules for destroyed objects
		// apply instead of plain reference equality.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Passing null as the setter makes Instance read-only from Lua.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Show(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// There are two shapes: self alone calls Show(), while self, int and Action call
			// Show(int, Action). Two arguments, for example, fall through to the throw.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ScreenMask)))
			{
				ScreenMask obj = (ScreenMask)LuaInterface.ToLua.ToObject(L, 1);
				obj.Show();
				return 0;
			}
		 	else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(ScreenMask), typeof(System.Int32), typeof(System.Action)))
			{
				ScreenMask obj = (ScreenMask)LuaInterface.ToLua.ToObject(L, 1);
				// lua_tonumber returns a double, and the cast truncates toward zero, so 2.9
				// becomes 2.
				System.Int32 arg0 = (System.Int32)LuaInterface.LuaDLL.lua_tonumber(L, 2);
				System.Action arg1 = null;
                LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 3);
			
				// The third argument may already be a C# Action userdata. A plain Lua function is
				// instead wrapped by DelegateFactory so that the C# side can invoke it as a
				// System.Action.
				if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
				{
					arg1 = (System.Action)LuaInterface.ToLua.ToObject(L, 3);
				}
				else
				{
					LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 3);
					arg1 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
				} 
				obj.Show(arg0, arg1);
				return 0;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: ScreenMask.Show");
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TimeUp(System.IntPtr L)
	{
		try
		{
			// TimeUp, Hide and HideEx take only the receiver. CheckObject rejects a slot 1 value
			// that is not a ScreenMask.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ScreenMask obj = (ScreenMask)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScreenMask));
			obj.TimeUp();
			return 0;

		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Hide(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ScreenMask obj = (ScreenMask)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScreenMask));
			obj.Hide();
			return 0;

		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HideEx(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			ScreenMask obj = (ScreenMask)LuaInterface.ToLua.CheckObject(L, 1, typeof(ScreenMask));
			obj.HideEx();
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// This pushes the current Instance value and reports one result.
			LuaInterface.ToLua.Push(L, ScreenMask.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
