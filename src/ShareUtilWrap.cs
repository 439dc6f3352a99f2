/// <summary>
/// Exposes ShareUtil to Lua: the ShareToApp method, equality, five string properties that Lua can
/// read and assign, and a read-only Instance. Property callbacks read the ShareUtil from stack slot
/// 1, and setters read the new value from slot 2. Getters and setters remember the converted
/// receiver so their error handlers can tell a nil receiver apart from other failures.
/// </summary>
public class ShareUtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ShareUtil), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("ShareToApp", ShareToApp);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Both a getter and a setter are given, so Lua can read and assign obj.imageUrl. The same
		// holds for the next four properties.
		L.RegVar("imageUrl", get_imageUrl, set_imageUrl);
		L.RegVar("webUrl", get_webUrl, set_webUrl);
		L.RegVar("shareTitle", get_shareTitle, set_shareTitle);
		L.RegVar("shareContent", get_shareContent, set_shareContent);
		L.RegVar("shareDesc", get_shareDesc, set_shareDesc);
		// The null setter leaves Instance readable but not assignable from Lua.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShareToApp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject makes sure slot 1 is a ShareUtil before ShareToApp is called.
			ShareUtil obj = (ShareUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(ShareUtil));
			obj.ShareToApp();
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
			// This uses UnityEngine.Object's overloaded ==, like the equality callback in the
			// other bindings.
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
	static int get_imageUrl(System.IntPtr L)
	{
		// o is declared outside the try block so the catch can inspect it. If slot 1 converts to
		// null, reading the field throws, the catch sees o == null, and Lua gets "attempt to index
		// imageUrl on a nil value" instead of the raw exception text.
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// If slot 1 holds some other object, this cast throws. Because o is not null, the
			// original exception message is reported.
			ShareUtil obj = (ShareUtil)o;
			System.String ret = obj.imageUrl;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index imageUrl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_webUrl(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			// This follows the same nil-receiver handling as get_imageUrl.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			System.String ret = obj.webUrl;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index webUrl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_shareTitle(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			// This follows the same nil-receiver handling as get_imageUrl.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			System.String ret = obj.shareTitle;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shareTitle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_shareContent(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			// This follows the same nil-receiver handling as get_imageUrl.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			System.String ret = obj.shareContent;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shareContent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_shareDesc(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			// This follows the same nil-receiver handling as get_imageUrl.
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			System.String ret = obj.shareDesc;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shareDesc on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// This pushes whatever Instance holds at call time and returns one result.
			LuaInterface.ToLua.Push(L, ShareUtil.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_imageUrl(System.IntPtr L)
	{
		// This is tracked as in the getters, so a nil receiver produces the index error message.
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			// The value is checked before the assignment, so a non-string argument raises an error
			// and leaves imageUrl unchanged.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.imageUrl = arg0;
			// Zero results are returned because a setter pushes nothing back to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index imageUrl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_webUrl(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			// This uses the same check-then-assign order as set_imageUrl, so a bad value leaves
			// webUrl untouched.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.webUrl = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index webUrl on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_shareTitle(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			// This uses the same check-then-assign order as set_imageUrl, so a bad value leaves
			// shareTitle untouched.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.shareTitle = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shareTitle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_shareContent(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			// This uses the same check-then-assign order as set_imageUrl, so a bad value leaves
			// shareContent untouched.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.shareContent = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shareContent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_shareDesc(System.IntPtr L)
	{
		object o = null;
		
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ShareUtil obj = (ShareUtil)o;
			// This uses the same check-then-assign order as set_imageUrl, so a bad value leaves
			// shareDesc untouched.
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.shareDesc = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index shareDesc on a nil value" : e.Message);
		}
	}
}
