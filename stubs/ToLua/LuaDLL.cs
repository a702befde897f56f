// Stand-in for ToLua's LuaDLL and ToLua helpers: the C API calls the game makes, forwarded to KeraLua.
using System;
using System.IO;
using System.Text.Json;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static void lua_pushnil(IntPtr L) { KeraLua.Lua.FromIntPtr(L).PushNil(); }
        public static void lua_pushboolean(IntPtr L, bool value) { KeraLua.Lua.FromIntPtr(L).PushBoolean(value); }
        public static void lua_pushinteger(IntPtr L, long n) { KeraLua.Lua.FromIntPtr(L).PushInteger(n); }
        public static void lua_pushnumber(IntPtr L, double n) { KeraLua.Lua.FromIntPtr(L).PushNumber(n); }
        public static void lua_pushstring(IntPtr L, string s) { KeraLua.Lua.FromIntPtr(L).PushString(s); }

        /// <summary>Throws a LuaException (which the wrap's catch reports) when the argument is no number.</summary>
        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            double? n = s.ToNumberX(stackPos);
            if (n == null)
                throw new LuaException("bad argument #" + stackPos + " (number expected, got " + s.TypeName(stackPos) + ")");
            return n.Value;
        }

        /// <summary>Reports the error for the registered function's Lua side to raise (a Lua error may
        /// not jump over .NET frames here): leaves the error mark and the message as its results.</summary>
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            s.GetField(LuaRegistry.Index, LuaState.ErrorKey);
            s.PushString(msg ?? e.Message);
            return 2;
        }

        // Plain: the game's Lua uses the C# message classes through NLua, not these native libraries
        // (protobuf, sproto, lpeg, LuaSocket); they open nothing.
        public static int luaopen_pb(IntPtr L) { return 0; }
        public static int luaopen_sproto_core(IntPtr L) { return 0; }
        public static int luaopen_protobuf_c(IntPtr L) { return 0; }
        public static int luaopen_lpeg(IntPtr L) { return 0; }
        public static int luaopen_socket_core(IntPtr L) { return 0; }

        /// <summary>LuaBitOp's `bit` (32-bit results) on Lua 5.4 integer operators; also the global `bit`.</summary>
        public static int luaopen_bit(IntPtr L)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            s.DoString(@"
local floor = math.floor
local function tobit(x) x = floor(x) & 0xffffffff if x >= 0x80000000 then x = x - 0x100000000 end return x end
local function fold(op) return function(x, ...) x = floor(x) for _, y in ipairs({...}) do x = op(x, floor(y)) end return tobit(x) end end
local function u(x) return floor(x) & 0xffffffff end
local bit = {
  tobit = tobit,
  bnot = function(x) return tobit(~floor(x)) end,
  band = fold(function(a, b) return a & b end),
  bor = fold(function(a, b) return a | b end),
  bxor = fold(function(a, b) return a ~ b end),
  lshift = function(x, n) return tobit(u(x) << (n & 31)) end,
  rshift = function(x, n) return tobit(u(x) >> (n & 31)) end,
  arshift = function(x, n) return tobit(tobit(x) >> (n & 31)) end,
  rol = function(x, n) n = n & 31 return tobit(u(x) << n | u(x) >> (32 - n)) end,
  ror = function(x, n) n = n & 31 return tobit(u(x) >> n | u(x) << (32 - n)) end,
  bswap = function(x) x = u(x) return tobit((x & 0xff) << 24 | (x & 0xff00) << 8 | (x >> 8) & 0xff00 | x >> 24) end,
  tohex = function(x, n) n = math.max(-8, math.min(8, n or 8)) local f = n < 0 and '%0' .. -n .. 'X' or '%0' .. n .. 'x' return string.format(f, u(x) & ((1 << 4 * math.abs(n)) - 1)) end,
}
_G.bit, package.loaded.bit = bit, bit
return bit");
            return 1;
        }

        public static int luaopen_cjson(IntPtr L) { return OpenCJson(L, false); }
        public static int luaopen_cjson_safe(IntPtr L) { return OpenCJson(L, true); }

        // cjson's encode/decode through System.Text.Json; JSON null is cjson.null (a NULL light userdata).
        static readonly KeraLua.LuaFunction s_encode = Encode, s_decode = Decode;

        static int OpenCJson(IntPtr L, bool safe)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            s.LoadString(@"local enc, dec, null, safe = ...
local function pick(ok, v) if ok then return v end if safe then return nil, v end error(v, 2) end
return { encode = function(v) return pick(enc(v)) end, decode = function(j) return pick(dec(j)) end, null = null }");
            s.PushCFunction(s_encode);
            s.PushCFunction(s_decode);
            s.PushLightUserData(IntPtr.Zero);
            s.PushBoolean(safe);
            s.Call(4, 1);
            return 1;
        }

        /// <summary>(value) → true, JSON text; or false, message.</summary>
        static int Encode(IntPtr L)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            try
            {
                MemoryStream ms = new MemoryStream();
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms))
                    Write(s, 1, w, 0);
                s.PushBoolean(true);
                s.PushBuffer(ms.ToArray());
            }
            catch (Exception e)
            {
                s.PushBoolean(false);
                s.PushString(e.Message);
            }
            return 2;
        }

        static void Write(KeraLua.Lua s, int i, Utf8JsonWriter w, int depth)
        {
            switch (s.Type(i))
            {
                case LuaType.Nil: w.WriteNullValue(); return;
                case LuaType.Boolean: w.WriteBooleanValue(s.ToBoolean(i)); return;
                case LuaType.String: w.WriteStringValue(s.ToString(i, false)); return;
                case LuaType.Number:
                    // Doubles are written with the shortest digits that round-trip, while cjson by
                    // default keeps 14 significant digits, so 0.1 + 0.2 encodes as
                    // 0.30000000000000004 here but as 0.3 in cjson.
                    if (s.IsInteger(i)) w.WriteNumberValue(s.ToInteger(i)); else w.WriteNumberValue(s.ToNumber(i));
                    return;
                case LuaType.LightUserData when s.ToUserData(i) == IntPtr.Zero: w.WriteNullValue(); return;
                case LuaType.Table: break;
                default: throw new LuaException("Cannot serialise " + s.TypeName(i) + ": type not supported");
            }
            if (depth > 1000)
                throw new LuaException("Cannot serialise, excessive nesting (1001)");
            i = s.AbsIndex(i);
            long n = s.RawLen(i), count = 0;
            bool array = true;
            s.PushNil();
            while (s.Next(i))
            {
                count++;
                array &= s.IsInteger(-2) && s.ToInteger(-2) >= 1 && s.ToInteger(-2) <= n;
                s.Pop(1);
            }
            if (array && count > 0)
            {
                w.WriteStartArray();
                for (long k = 1; k <= n; k++)
                {
                    s.RawGetInteger(i, k);
                    Write(s, -1, w, depth + 1);
                    s.Pop(1);
                }
                w.WriteEndArray();
                return;
            }
            w.WriteStartObject();
            s.PushNil();
            while (s.Next(i))
            {
                LuaType kt = s.Type(-2);
                if (kt != LuaType.String && kt != LuaType.Number)
                    throw new LuaException("Cannot serialise " + s.TypeName(-2) + ": table key must be a number or string");
                s.PushCopy(-2);
                w.WritePropertyName(s.ToString(-1, false));
                s.Pop(1);
                Write(s, -1, w, depth + 1);
                s.Pop(1);
            }
            w.WriteEndObject();
        }

        /// <summary>(text) → true, value; or false, message.</summary>
        static int Decode(IntPtr L)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            try
            {
                if (s.Type(1) != LuaType.String)
                    throw new LuaException("bad argument #1 to 'decode' (string expected, got " + s.TypeName(1) + ")");
                // JsonDocument.Parse with default options fails beyond 64 levels of nesting, while
                // cjson decodes up to 1000 levels.
                using (JsonDocument doc = JsonDocument.Parse(s.ToBuffer(1, false)))
                {
                    s.PushBoolean(true);
                    Read(s, doc.RootElement);
                }
            }
            catch (Exception e)
            {
                s.SetTop(1);
                s.PushBoolean(false);
                s.PushString(e.Message);
            }
            return 2;
        }

        static void Read(KeraLua.Lua s, JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    s.NewTable();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        Read(s, p.Value);
                        s.SetField(-2, p.Name);
                    }
                    break;
                case JsonValueKind.Array:
                    s.NewTable();
                    int k = 1;
                    foreach (JsonElement x in e.EnumerateArray())
                    {
                        Read(s, x);
                        s.RawSetInteger(-2, k++);
                    }
                    break;
                case JsonValueKind.String: s.PushString(e.GetString()); break;
                case JsonValueKind.Number:
                    if (e.TryGetInt64(out long l)) s.PushInteger(l); else s.PushNumber(e.GetDouble());
                    break;
                case JsonValueKind.True: s.PushBoolean(true); break;
                case JsonValueKind.False: s.PushBoolean(false); break;
                default: s.PushLightUserData(IntPtr.Zero); break;
            }
        }
    }

    public static class ToLua
    {
        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = KeraLua.Lua.FromIntPtr(L).GetTop();
            if (n != count)
                throw new LuaException("no overload for method takes '" + n + "' arguments");
        }

        /// <summary>The C# object at the index (null for nil); throws LuaException when of another type.</summary>
        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            object o = ToObject(L, stackPos);
            if (o != null && !type.IsInstanceOfType(o))
                throw new LuaException("bad argument #" + stackPos + " (" + type.Name + " expected, got " + o.GetType().Name + ")");
            return o;
        }

        public static object ToObject(IntPtr L, int stackPos)
        {
            return LuaState.Get(L).ToObject(L, stackPos);
        }
    }
}
