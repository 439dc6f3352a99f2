// Part of the stand-in for tolua's LuaInterface over KeraLua: the raw Lua calls the wraps make, and the module openers.
using System;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using KLua = KeraLua.Lua;
using KType = KeraLua.LuaType;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return LuaState.Wrap(L).GetTop(); }
        public static void lua_pushboolean(IntPtr L, bool value) { LuaState.Wrap(L).PushBoolean(value); }

        public static void lua_pushstring(IntPtr L, string s)
        {
            KLua l = LuaState.Wrap(L);
            if (s == null) l.PushNil(); else l.PushString(s);
        }

        public static void lua_pushnumber(IntPtr L, double n) { LuaState.Wrap(L).PushNumber(n); }
        public static void lua_pushinteger(IntPtr L, long n) { LuaState.Wrap(L).PushInteger(n); }
        public static double lua_tonumber(IntPtr L, int idx) { return LuaState.Wrap(L).ToNumber(idx); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)LuaState.Wrap(L).Type(idx); }

        /// <summary>A number (or numeric string) at idx; otherwise throws LuaException for the wrap's catch.</summary>
        public static double luaL_checknumber(IntPtr L, int idx)
        {
            KLua l = LuaState.Wrap(L);
            if (!l.IsNumber(idx)) throw ToLua.ArgError(l, idx, "number");
            return l.ToNumber(idx);
        }

        /// <summary>Pushes msg and returns the marker: `return luaL_throw(L, msg)` makes Lua raise msg.</summary>
        public static int luaL_throw(IntPtr L, string msg)
        {
            LuaState.Wrap(L).PushString(msg ?? "error");
            return LuaState.ErrorMarker;
        }

        /// <summary>`return toluaL_exception(L, e)` makes Lua raise the exception's message.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            string text = e is LuaException ? e.Message : e?.ToString();
            return luaL_throw(L, msg == null ? text : msg + " " + text);
        }

        public static void tolua_pushint64(IntPtr L, long n) { LuaState.Wrap(L).PushInteger(n); }

        public static long tolua_checkint64(IntPtr L, int idx)
        {
            KLua l = LuaState.Wrap(L);
            long? v = l.ToIntegerX(idx);
            if (v == null) throw ToLua.ArgError(l, idx, "integer");
            return v.Value;
        }

        // ---- module openers: each leaves its module table on the stack --------------------------------

        const string BitLua = @"
local M = {}
local function int(x) return math.tointeger(x) or math.floor(x) end
local function norm(x) x = x & 0xffffffff if x >= 0x80000000 then x = x - 0x100000000 end return x end
local function fold(op) return function(x, ...) local r = int(x)
  for i = 1, select('#', ...) do r = op(r, int((select(i, ...)))) end return norm(r) end end
M.tobit = function(x) return norm(int(x)) end
M.bnot = function(x) return norm(~int(x)) end
M.band = fold(function(a, b) return a & b end)
M.bor = fold(function(a, b) return a | b end)
M.bxor = fold(function(a, b) return a ~ b end)
M.lshift = function(x, n) return norm(int(x) << (int(n) & 31)) end
M.rshift = function(x, n) return norm((int(x) & 0xffffffff) >> (int(n) & 31)) end
M.arshift = function(x, n) return norm(norm(int(x)) >> (int(n) & 31)) end
M.rol = function(x, n) x = int(x) & 0xffffffff n = int(n) & 31 return norm((x << n) | (x >> (32 - n))) end
M.ror = function(x, n) x = int(x) & 0xffffffff n = int(n) & 31 return norm((x >> n) | (x << (32 - n))) end
M.bswap = function(x) x = int(x) & 0xffffffff
  return norm(((x & 0xff) << 24) | ((x & 0xff00) << 8) | ((x >> 8) & 0xff00) | (x >> 24)) end
M.tohex = function(x, n) n = n or 8 local up = n < 0 if up then n = -n end
  local s = string.format(up and '%08X' or '%08x', int(x) & 0xffffffff) return s:sub(-n) end
package.loaded.bit = M
bit = M
return M
";

        const string CjsonLua = @"
local enc, dec, null, safe = ...
local M = { null = null, _NAME = safe and 'cjson.safe' or 'cjson', _VERSION = '2.1.0' }
if safe then
  M.encode = function(...) local ok, r = pcall(enc, ...) if ok then return r end return nil, r end
  M.decode = function(...) local ok, r = pcall(dec, ...) if ok then return r end return nil, r end
else
  M.encode, M.decode = enc, dec
end
M.new = function() return M end
return M
";

        static int OpenLua(IntPtr L, string code, string name, int nargs = 0)
        {
            KLua l = LuaState.Wrap(L);
            if (l.LoadString(code, "=" + name) != KeraLua.LuaStatus.OK) throw new InvalidOperationException(l.ToString(-1, false));
            if (nargs > 0) l.Rotate(-nargs - 1, 1);
            if (l.PCall(nargs, 1, 0) != KeraLua.LuaStatus.OK)
            {
                UnityEngine.Debug.LogError("Lua error opening " + name + ": " + l.ToString(-1, false));
                l.Pop(1);
                l.NewTable();
            }
            return 1;
        }

        static int OpenEmpty(IntPtr L, string name)
        {
            return OpenLua(L, "local M = { _NAME = '" + name + "' } package.loaded['" + name + "'] = M return M", name);
        }

        public static int luaopen_bit(IntPtr L) { return OpenLua(L, BitLua, "bit"); }
        public static int luaopen_pb(IntPtr L) { return OpenEmpty(L, "pb"); }
        public static int luaopen_lpeg(IntPtr L) { return OpenEmpty(L, "lpeg"); }
        public static int luaopen_socket_core(IntPtr L) { return OpenEmpty(L, "socket.core"); }
        public static int luaopen_cjson(IntPtr L) { return OpenCjson(L, false); }
        public static int luaopen_cjson_safe(IntPtr L) { return OpenCjson(L, true); }

        static int OpenCjson(IntPtr L, bool safe)
        {
            KLua l = LuaState.Wrap(L);
            LuaState.PushCSFunction(l, JsonEncode);
            LuaState.PushCSFunction(l, JsonDecode);
            l.PushLightUserData(IntPtr.Zero);
            l.PushBoolean(safe);
            return OpenLua(L, CjsonLua, safe ? "cjson.safe" : "cjson", 4);
        }

        // ---- cjson over System.Text.Json --------------------------------------------------------------

        static readonly JsonWriterOptions writerOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static int JsonEncode(IntPtr L)
        {
            KLua l = LuaState.Wrap(L);
            if (l.GetTop() < 1) throw new LuaException("bad argument #1 to 'encode' (value expected)");
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, writerOptions)) WriteJson(l, 1, w, 0);
            l.PushBuffer(ms.ToArray());
            return 1;
        }

        static void WriteJson(KLua l, int i, Utf8JsonWriter w, int depth)
        {
            i = l.AbsIndex(i);
            switch (l.Type(i))
            {
                case KType.Nil: w.WriteNullValue(); return;
                case KType.Boolean: w.WriteBooleanValue(l.ToBoolean(i)); return;
                case KType.String: w.WriteStringValue(l.ToString(i, false)); return;
                case KType.LightUserData when l.ToUserData(i) == IntPtr.Zero: w.WriteNullValue(); return;
                case KType.Number:
                    if (l.IsInteger(i)) { w.WriteNumberValue(l.ToInteger(i)); return; }
                    double d = l.ToNumber(i);
                    if (double.IsNaN(d) || double.IsInfinity(d)) throw new LuaException("Cannot serialise number: must not be NaN or Inf");
                    if (d == Math.Floor(d) && Math.Abs(d) < 1e15) w.WriteNumberValue((long)d); else w.WriteNumberValue(d);
                    return;
                case KType.Table:
                    if (depth > 1000) throw new LuaException("Cannot serialise, excessive nesting (1001)");
                    l.CheckStack(6);
                    long n = ArrayLength(l, i);
                    if (n > 0)
                    {
                        w.WriteStartArray();
                        for (long k = 1; k <= n; k++) { l.RawGetInteger(i, k); WriteJson(l, -1, w, depth + 1); l.Pop(1); }
                        w.WriteEndArray();
                        return;
                    }
                    w.WriteStartObject();
                    l.PushNil();
                    while (l.Next(i))
                    {
                        KType kt = l.Type(-2);
                        if (kt == KType.String) w.WritePropertyName(l.ToString(-2, false));
                        else if (kt == KType.Number) w.WritePropertyName(LuaState.ToVar(l, -2).ToString());
                        else throw new LuaException("Cannot serialise table: table key must be a number or string");
                        WriteJson(l, -1, w, depth + 1);
                        l.Pop(1);
                    }
                    w.WriteEndObject();
                    return;
                default:
                    throw new LuaException("Cannot serialise " + l.TypeName(l.Type(i)) + ": type not supported");
            }
        }

        /// <summary>n when the keys are exactly 1..n, else 0 (an object; {} also encodes as an object).</summary>
        static long ArrayLength(KLua l, int i)
        {
            long count = 0, max = 0;
            l.PushNil();
            while (l.Next(i))
            {
                l.Pop(1);
                if (!l.IsInteger(-1) || l.ToInteger(-1) < 1) { l.Pop(1); return 0; }
                max = Math.Max(max, l.ToInteger(-1));
                count++;
            }
            return count == max ? max : 0;
        }

        static int JsonDecode(IntPtr L)
        {
            KLua l = LuaState.Wrap(L);
            if (l.Type(1) != KType.String) throw ToLua.ArgError(l, 1, "string");
            JsonDocument doc;
            try { doc = JsonDocument.Parse(l.ToBuffer(1, false), new JsonDocumentOptions { MaxDepth = 1000 }); }
            catch (JsonException e) { throw new LuaException("Expected value but found invalid token: " + e.Message); }
            using (doc) PushJson(l, doc.RootElement);
            return 1;
        }

        static void PushJson(KLua l, JsonElement e)
        {
            l.CheckStack(4);
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    l.NewTable();
                    foreach (JsonProperty p in e.EnumerateObject()) { l.PushString(p.Name); PushJson(l, p.Value); l.RawSet(-3); }
                    return;
                case JsonValueKind.Array:
                    l.NewTable();
                    long k = 1;
                    foreach (JsonElement x in e.EnumerateArray()) { PushJson(l, x); l.RawSetInteger(-2, k++); }
                    return;
                case JsonValueKind.String: l.PushString(e.GetString()); return;
                case JsonValueKind.Number:
                    if (e.TryGetInt64(out long v)) l.PushInteger(v);
                    else l.PushNumber(double.Parse(e.GetRawText(), NumberStyles.Float, CultureInfo.InvariantCulture));
                    return;
                case JsonValueKind.True: l.PushBoolean(true); return;
                case JsonValueKind.False: l.PushBoolean(false); return;
                default: l.PushLightUserData(IntPtr.Zero); return;
            }
        }
    }
}
