// Part of the stand-in for tolua's LuaInterface over KeraLua: enums, constants, attribute and exception.
using System;

namespace LuaInterface
{
    /// <summary>Lua value types, with Lua's own numbering (same as KeraLua.LuaType).</summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    /// <summary>lua_gc options, Lua 5.4 numbering (same as KeraLua.LuaGC).</summary>
    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0, LUA_GCRESTART = 1, LUA_GCCOLLECT = 2, LUA_GCCOUNT = 3, LUA_GCCOUNTB = 4, LUA_GCSTEP = 5,
    }

    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000; // Lua 5.4: -LUAI_MAXSTACK - 1000
    }

    /// <summary>Only here so LuaHook compiles; nothing fills it.</summary>
    public struct Lua_Debug
    {
        public int eventcode;
        public IntPtr name;
        public int currentline;
    }

    /// <summary>Decorative on .NET (IL2CPP/Mono AOT needs it in Unity).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>Thrown by the Check* helpers; a wrap's catch turns it into a Lua error (toluaL_exception).</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }
}
