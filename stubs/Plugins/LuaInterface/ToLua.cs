// Part of the stand-in for tolua's LuaInterface over KeraLua: stack helpers used by the *Wrap classes.
using System;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace LuaInterface
{
    /// <summary>Stack access for wraps. The Check* helpers throw LuaException; the wrap's catch hands it to
    /// toluaL_exception, so Lua raises it (never a longjmp through C#).</summary>
    public static class ToLua
    {
        /// <summary>__tostring for C# objects: the object's ToString().</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "nil" : o.ToString());
            return 1;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments (expected {1})", n, count));
        }

        /// <summary>nil → null; a value that is not a t raises.</summary>
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            KLua l = LuaState.Wrap(L);
            if (l.IsNoneOrNil(pos)) return null;
            object o = LuaState.ToVar(l, pos);
            if (t.IsInstanceOfType(o)) return o;
            throw ArgError(l, pos, t.Name);
        }

        public static object CheckUnityObject(IntPtr L, int pos, Type t) { return CheckObject(L, pos, t); }

        /// <summary>nil → null, string or number → text, anything else raises.</summary>
        public static string CheckString(IntPtr L, int pos)
        {
            KLua l = LuaState.Wrap(L);
            if (l.IsNoneOrNil(pos)) return null;
            if (l.Type(pos) == KType.String) return l.ToString(pos, false);
            if (l.Type(pos) == KType.Number) return LuaState.ToVar(l, pos).ToString();
            throw ArgError(l, pos, "string");
        }

        /// <summary>Userdata → its C# object; other values converted as ToVarObject does; nil → null.</summary>
        public static object ToObject(IntPtr L, int pos) { return LuaState.ToVar(LuaState.Wrap(L), pos); }

        public static object ToVarObject(IntPtr L, int pos) { return LuaState.ToVar(LuaState.Wrap(L), pos); }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos) { return LuaState.ToVar(LuaState.Wrap(L), pos) as LuaFunction; }

        /// <summary>A destroyed or null UnityEngine.Object is pushed as nil.</summary>
        public static void Push(IntPtr L, UnityEngine.Object o)
        {
            if (o == null) LuaState.Wrap(L).PushNil();
            else LuaState.Push(LuaState.Wrap(L), o);
        }

        public static void PushObject(IntPtr L, object o) { LuaState.Push(LuaState.Wrap(L), o); }

        internal static LuaException ArgError(KLua l, int pos, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, l.TypeName(l.Type(pos))));
        }
    }

    public static class TypeChecker
    {
        /// <summary>True when the values from slot begin on match types: object takes anything, strings,
        /// tables, functions, delegates and classes also take nil.</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            KLua l = LuaState.Wrap(L);
            for (int i = 0; i < types.Length; i++)
                if (!Check(l, begin + i, types[i])) return false;
            return true;
        }

        static bool Check(KLua l, int pos, Type t)
        {
            if (t == typeof(object)) return true;
            KType lt = l.Type(pos);
            bool nil = lt == KType.Nil || lt == KType.None;
            if (t == typeof(string)) return nil || lt == KType.String;
            if (t == typeof(bool)) return lt == KType.Boolean;
            if (t.IsPrimitive || t.IsEnum || t == typeof(decimal)) return lt == KType.Number;
            if (t == typeof(LuaTable)) return nil || lt == KType.Table;
            if (t == typeof(LuaFunction)) return nil || lt == KType.Function;
            if (typeof(Delegate).IsAssignableFrom(t) && lt == KType.Function) return true;
            if (nil) return !t.IsValueType;
            return t.IsInstanceOfType(LuaState.ToObject(l, pos));
        }
    }
}
