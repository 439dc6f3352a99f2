/// <summary>
/// Exposes UGuiManager's panel and Lua helpers. Instance methods expect the manager in stack slot
/// 1, which Lua colon syntax supplies.
/// </summary>
public class UGuiManagerWrap
{
	/// <summary>
	/// Passes UEventEmitter as the base type. Each entry point below is a static LuaCSFunction that
	/// reads its arguments from the Lua stack and returns the count of values it pushed.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UGuiManager), typeof(UEventEmitter));
		L.RegFunction("Open", Open);
		L.RegFunction("Close", Close);
		L.RegFunction("AddListener", AddListener);
		L.RegFunction("luaToCSharpOnDragEndDelegate", luaToCSharpOnDragEndDelegate);
		L.RegFunction("luaToCSharpOnPressDelegate", luaToCSharpOnPressDelegate);
		L.RegFunction("luaToCSharpOnSelectDelegate", luaToCSharpOnSelectDelegate);
		L.RegFunction("luaToCSharpOnEnOrExDelegate", luaToCSharpOnEnOrExDelegate);
		L.RegFunction("luaToCSharpOnDragBeginDelegate", luaToCSharpOnDragBeginDelegate);
		L.RegFunction("luaToCSharpVectorDelegate", luaToCSharpVectorDelegate);
		L.RegFunction("luaToCSharpVoidDelegate", luaToCSharpVoidDelegate);
		L.RegFunction("SetLuaSpriteAsync", SetLuaSpriteAsync);
		L.RegFunction("ShowDailogByLua", ShowDailogByLua);
		L.RegFunction("HideDailogByLua", HideDailogByLua);
		// Lua == on two of these userdata calls op_Equality through __eq.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Instance has only a getter, so Lua can read it but not assign it.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Open(System.IntPtr L)
	{
		try
		{
			// Takes exactly two stack slots: the manager, which colon syntax supplies, and the
			// string handed to Open. Any other count makes CheckArgsCount report a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = obj.Open(arg0);
			LuaInterface.ToLua.Push(L, o);
			// Returns one value, the GameObject that Open gave back.
			return 1;
		}
		catch (System.Exception e)
		{
			// Turns any C# exception from the checks or from Open into a Lua error, instead of
			// letting it leave the native callback. The same catch closes every entry point here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Close(arg0);
			// Close pushes nothing, so Lua gets no results.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddListener(System.IntPtr L)
	{
		try
		{
			// Takes four slots, in this order: the manager, a GameObject, a string and a Lua
			// function.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 4);
			obj.AddListener(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The luaToCSharp*Delegate family shares one form: (self, GameObject, function).
	/// </summary>
	static int Delegate(System.IntPtr L, System.Action<UGuiManager, UnityEngine.GameObject, LuaInterface.LuaFunction> set)
	{
		try
		{
			// Delegate is not registered with Lua itself. Each luaToCSharp entry below passes a
			// lambda naming its UGuiManager method, so all seven share this three-slot check, the
			// casts and one error path.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.ToLuaFunction(L, 3);
			set(obj, arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Binds to o.luaToCSharpOnDragEndDelegate. The six entries after it differ only in the method
	/// their lambda calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpOnDragEndDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpOnDragEndDelegate(go, f)); }

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpOnPressDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpOnPressDelegate(go, f)); }

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpOnSelectDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpOnSelectDelegate(go, f)); }

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpOnEnOrExDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpOnEnOrExDelegate(go, f)); }

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpOnDragBeginDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpOnDragBeginDelegate(go, f)); }

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpVectorDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpVectorDelegate(go, f)); }

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int luaToCSharpVoidDelegate(System.IntPtr L) { return Delegate(L, (o, go, f) => o.luaToCSharpVoidDelegate(go, f)); }

	/// <summary>
	/// SetLuaSpriteAsync has two forms: with or without the function told of the result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetLuaSpriteAsync(System.IntPtr L)
	{
		try
		{
			// lua_gettop counts every slot, the manager included. mgr:SetLuaSpriteAsync(img, a, b)
			// gives 4 and leaves arg3 null; adding a function gives 5; any other count falls
			// through to the luaL_throw below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4 || count == 5)
			{
				UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
				UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
				string arg1 = LuaInterface.ToLua.CheckString(L, 3);
				string arg2 = LuaInterface.ToLua.CheckString(L, 4);
				LuaInterface.LuaFunction arg3 = count == 5 ? LuaInterface.ToLua.ToLuaFunction(L, 5) : null;
				obj.SetLuaSpriteAsync(arg0, arg1, arg2, arg3);
				return 0;
			}

			// Reached only for counts other than 4 or 5, and raises a Lua error with this message.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UGuiManager.SetLuaSpriteAsync");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// (self, table{content, ensure, cancel}, confirm, cancel[, luacall]): confirm and cancel are Lua
	/// functions or nil, handed on as C# Actions.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowDailogByLua(System.IntPtr L)
	{
		try
		{
			// Uses the same count rule as SetLuaSpriteAsync: 4 slots without luacall, 5 with it.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4 || count == 5)
			{
				UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
				LuaInterface.LuaTable arg0 = (LuaInterface.LuaTable)LuaInterface.ToLua.CheckObject(L, 2, typeof(LuaInterface.LuaTable));
				// Slots 3 and 4 are read by position, so a caller who wants only the cancel
				// callback must still pass nil in slot 3.
				System.Action arg1 = DelegateFactory.CreateDelegate(typeof(System.Action), LuaInterface.ToLua.ToLuaFunction(L, 3)) as System.Action;
				System.Action arg2 = DelegateFactory.CreateDelegate(typeof(System.Action), LuaInterface.ToLua.ToLuaFunction(L, 4)) as System.Action;
				LuaInterface.LuaFunction arg3 = count == 5 ? LuaInterface.ToLua.ToLuaFunction(L, 5) : null;
				obj.ShowDailogByLua(arg0, arg1, arg2, arg3);
				return 0;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UGuiManager.ShowDailogByLua");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int HideDailogByLua(System.IntPtr L)
	{
		try
		{
			// Takes only the manager itself; any extra argument is rejected.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UGuiManager obj = (UGuiManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(UGuiManager));
			obj.HideDailogByLua();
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
			// Uses ToObject rather than CheckObject, so slot types are not checked here. A value
			// that is not a UnityEngine.Object makes the cast throw, and the catch reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both operands are typed UnityEngine.Object, so this is Unity's overloaded ==, under
			// which a destroyed object equals null.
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
			// Reads the static UGuiManager.Instance at the moment of each access, so Lua always
			// sees the current one.
			LuaInterface.ToLua.Push(L, UGuiManager.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
