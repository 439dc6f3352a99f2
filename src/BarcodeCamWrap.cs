using System;
using UnityEngine;
using LuaInterface;

public class BarcodeCamWrap
{
	/// <summary>
	/// Declares BarcodeCam to Lua with MonoBehaviour as its base, so lookups that miss here can go
	/// on to the base members. It then binds each Lua name to a static callback below, with each
	/// RegVar pairing a getter and a setter. BeginClass and EndClass bracket every registration.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(BarcodeCam), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetContent", new LuaCSFunction(SetContent));
		L.RegFunction("SaveImage", new LuaCSFunction(SaveImage));
		L.RegFunction("SaveUrl", new LuaCSFunction(SaveUrl));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("encoded", new LuaCSFunction(get_encoded), new LuaCSFunction(set_encoded));
		L.RegVar("Lastresult", new LuaCSFunction(get_Lastresult), new LuaCSFunction(set_Lastresult));
		L.RegVar("ima", new LuaCSFunction(get_ima), new LuaCSFunction(set_ima));
		L.RegVar("urlText", new LuaCSFunction(get_urlText), new LuaCSFunction(set_urlText));
		L.EndClass();
	}

	/// <summary>
	/// Lua calls this as cam:SetContent(s), which passes self and the string. That makes two
	/// arguments, and CheckArgsCount rejects any other count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetContent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckObject raises an error if argument 1 is not a BarcodeCam, before the method is
			// called.
			BarcodeCam obj = (BarcodeCam)ToLua.CheckObject(L, 1, typeof(BarcodeCam));
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetContent(arg0);
			// Returning 0 tells Lua that no results were pushed.
			return 0;
		}
		catch (Exception e)
		{
			// The exception is turned into a Lua error and does not propagate out of this
			// callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveImage(IntPtr L)
	{
		try
		{
			// The only argument is self, as in cam:SaveImage().
			ToLua.CheckArgsCount(L, 1);
			BarcodeCam obj = (BarcodeCam)ToLua.CheckObject(L, 1, typeof(BarcodeCam));
			obj.SaveImage();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveUrl(IntPtr L)
	{
		try
		{
			// Same shape as SaveImage: self is the only argument and nothing is returned.
			ToLua.CheckArgsCount(L, 1);
			BarcodeCam obj = (BarcodeCam)ToLua.CheckObject(L, 1, typeof(BarcodeCam));
			obj.SaveUrl();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Backs Lua's == between two wrapped objects.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so nil arrives as null. A value that is not a
			// UnityEngine.Object fails the cast, and the catch reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's == operator, not reference equality. For example, a
			// destroyed component compared with nil gives true.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// One boolean is pushed, so one result is returned.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_encoded(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil self from other failures.
		object obj = null;

		try
		{
			// When self is nil, o is null and reading the field throws. The catch then reports
			// "attempt to index encoded on a nil value" instead of the raw exception text.
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			UnityEngine.Texture2D ret = o.encoded;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index encoded on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Lastresult(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// Same pattern as get_encoded, but the string is pushed as a Lua string and not as a
			// wrapped object.
			string ret = o.Lastresult;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Lastresult on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ima(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// The RawImage is pushed through ToLua.Push, like the Texture2D getter.
			UnityEngine.UI.RawImage ret = o.ima;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ima on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_urlText(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// Follows the other object getters: read the field from self and push it.
			UnityEngine.UI.Text ret = o.urlText;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index urlText on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_encoded(IntPtr L)
	{
		// Setters get self at index 1 and the new value at index 2.
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// CheckUnityObject checks that argument 2 is a Texture2D before it is assigned.
			UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Texture2D));
			o.encoded = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index encoded on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Lastresult(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// CheckString validates argument 2 as a string before it replaces Lastresult.
			string arg0 = ToLua.CheckString(L, 2);
			o.Lastresult = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Lastresult on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ima(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// The value is checked as a RawImage, the same type the getter pushes.
			UnityEngine.UI.RawImage arg0 = (UnityEngine.UI.RawImage)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.RawImage));
			o.ima = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ima on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_urlText(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			BarcodeCam o = (BarcodeCam)obj;
			// Checked as a UI Text, so a wrong component type raises a Lua error and the field
			// keeps its old value.
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			o.urlText = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index urlText on a nil value" : e.Message);
		}
	}
}
