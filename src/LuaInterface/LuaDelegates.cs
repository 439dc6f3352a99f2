/*
 * Declares delegate shapes for native callbacks that receive a raw Lua state pointer.
 */
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);
    public delegate void LuaHook(IntPtr L, ref Lua_Debug ar);
}
