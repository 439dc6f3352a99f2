// Part of the stand-in for tolua's LuaInterface over KeraLua: handles to Lua tables and functions.
using System;

namespace LuaInterface
{
    /// <summary>A registry reference to a Lua value. Dispose releases it; a forgotten handle is released
    /// on the Lua thread after the C# GC finalizes it.</summary>
    public abstract class LuaBaseRef : IDisposable
    {
        internal LuaState state;
        internal int Reference;

        internal LuaBaseRef(LuaState s, int reference) { state = s; Reference = reference; }

        public void Dispose()
        {
            if (state != null && state.L != null) state.L.Unref(KeraLua.LuaRegistry.Index, Reference);
            state = null;
            GC.SuppressFinalize(this);
        }

        ~LuaBaseRef() { state?.pendingUnrefs.Enqueue(Reference); }
    }

    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState s, int reference) : base(s, reference) { }

        /// <summary>Protected call; returns all results (empty when none), or null after logging a Lua error.</summary>
        public object[] Call(params object[] args)
        {
            if (state == null) { UnityEngine.Debug.LogError("LuaFunction.Call on a disposed function"); return null; }
            return state.CallRef(Reference, args, "LuaFunction.Call");
        }
    }

    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState s, int reference) : base(s, reference) { }

        /// <summary>t[key] (metamethods honoured, in protected mode); converted as LuaFunction.Call results are.</summary>
        public object this[string key] => Get(key);

        /// <summary>t[key] with an integer key (Lua arrays are 1-based).</summary>
        public object this[int key] => Get((long)key);

        object Get(object key)
        {
            if (state == null) return null;
            object[] r = state.CallHelper("get", this, key);
            return r != null && r.Length > 0 ? r[0] : null;
        }

        /// <summary>t[name] if it is a function, else null.</summary>
        public LuaFunction GetLuaFunction(string name)
        {
            object v = Get(name);
            if (v is LuaFunction f) return f;
            (v as LuaBaseRef)?.Dispose();
            return null;
        }

        /// <summary>Calls t[name](args...) (no self added); returns the first result, or null when the
        /// function is missing, returned nothing or raised (logged).</summary>
        public object CallFunction(string name, params object[] args)
        {
            LuaFunction f = GetLuaFunction(name);
            if (f == null) return null;
            object[] r = f.Call(args);
            f.Dispose();
            return r != null && r.Length > 0 ? r[0] : null;
        }
    }
}
