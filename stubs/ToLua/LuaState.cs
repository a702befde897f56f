// Stand-in for ToLua's LuaState: one NLua interpreter (Lua 5.4 through KeraLua) with the members the game calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        internal const string ErrorKey = "LuaInterface.error";

        // Lua glue: `wrap` raises the error a wrap function reports (toluaL_exception) from Lua, since
        // a Lua error must not jump over .NET frames; `class` hooks a type's NLua metatable with the
        // registered functions and variables; the index hooks convert arguments for the parameters
        // that take ToLua's types (LuaByteBuffer, LuaTable, LuaFunction) and their results back.
        const string Glue = @"
local ERR, specof, tocs, unwrap = ...
local reg = debug.getregistry()
local function check(...) if rawequal((...), ERR) then error(select(2, ...), 2) end return ... end
local function wrap(f) return function(...) return check(f(...)) end end
local function find(path)
  local v = _G
  for k in path:gmatch('[^.]+') do if type(v) ~= 'table' then return nil end v = v[k] end
  return v
end
local function conv(v, spec)
  return function(...)
    local a, n = table.pack(...), select('#', ...)
    for i = 1, n do local c = spec:sub(i + 1, i + 1) if c ~= '' and c ~= '.' then a[i] = tocs(a[i], c) end end
    if spec:sub(1, 1) == 'R' then return unwrap(v(table.unpack(a, 1, n))) end
    return v(table.unpack(a, 1, n))
  end
end
local function hook(index)
  return function(o, k)
    local v = index(o, k)
    local spec = type(v) == 'userdata' and specof(o, k)
    if spec then return conv(v, spec) end
    return v
  end
end
reg.luaNet_indexfunction = hook(reg.luaNet_indexfunction)
reg.luaNet_class.__index = hook(reg.luaNet_class.__index)
local function class(mt, funcs, gets, sets)
  local index, newindex = mt.__index, mt.__newindex
  for k, f in pairs(funcs) do funcs[k] = wrap(f) if k:sub(1, 2) == '__' then mt[k] = funcs[k] end end
  for k, f in pairs(gets) do gets[k] = wrap(f) end
  for k, f in pairs(sets) do sets[k] = wrap(f) end
  mt.__index = function(o, k)
    local g = gets[k] if g then return g(o) end
    local f = funcs[k] if f ~= nil then return f end
    return index(o, k)
  end
  mt.__newindex = function(o, k, v) local s = sets[k] if s then return s(o, v) end return newindex(o, k, v) end
end
return class, find";

        static readonly Dictionary<IntPtr, LuaState> s_states = new Dictionary<IntPtr, LuaState>();
        static readonly Dictionary<(Type, bool, string), string> s_specs = new Dictionary<(Type, bool, string), string>();
        static readonly KeraLua.LuaFunction s_specOf = SpecOf, s_toCs = ToCs, s_unwrap = Unwrap;

        readonly NLua.Lua lua;
        readonly KeraLua.Lua L;
        readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();
        readonly int classRef, findRef;
        Type classType;
        Dictionary<string, LuaCSFunction> funcs, gets, sets;

        public LuaState()
        {
            lua = new NLua.Lua();
            L = lua.State;
            L.Encoding = Encoding.UTF8;
            lua.LoadCLRPackage();
            s_states[L.Handle] = this;
            Latest = this;

            L.NewTable();
            L.PushCopy(-1);
            L.SetField((int)LuaRegistry.Index, ErrorKey);
            L.LoadString(Glue, "LuaInterface");
            L.Insert(-2);
            L.PushCFunction(s_specOf);
            L.PushCFunction(s_toCs);
            L.PushCFunction(s_unwrap);
            L.Call(4, 2);
            findRef = L.Ref(LuaRegistry.Index);
            classRef = L.Ref(LuaRegistry.Index);
        }

        internal static LuaState Latest { get; private set; }

        internal static LuaState Get(IntPtr L)
        {
            return s_states[KeraLua.Lua.FromIntPtr(L).MainThread.Handle];
        }

        /// <summary>LuaConst.luaDir of the game (read where it is declared, as ToLua reads it).</summary>
        static string LuaDir
        {
            get
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type t = a.GetType("LuaConst");
                    if (t != null)
                        return (string)t.GetField("luaDir").GetValue(null);
                }
                return ".";
            }
        }

        /// <summary>Lets `require` find modules under LuaConst.luaDir.</summary>
        public void Start()
        {
            // ToLua's Start also loads its own Lua libraries (tolua.lua and the modules it
            // requires). This stub only puts LuaConst.luaDir ahead of the existing package.path,
            // so require finds the game's modules there first.
            string dir = LuaDir;
            lua["package.path"] = dir + "/?.lua;" + dir + "/?/init.lua;" + lua["package.path"];
        }

        /// <summary>Runs a file under LuaConst.luaDir and returns its results (null when none).</summary>
        public object[] DoFile(string fileName)
        {
            if (!fileName.EndsWith(".lua"))
                fileName += ".lua";
            int top = PushTraceback();
            // Files are loaded straight from LuaConst.luaDir here. ToLua instead reads them
            // through LuaFileUtils and the search paths added to it.
            if (L.LoadFile(LuaDir + "/" + fileName) != LuaStatus.OK)
                throw Error(top);
            return PCall(top, 0);
        }

        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            LuaFunction f = Find(name) as LuaFunction;
            if (f == null && beLogMiss)
                Debugger.LogError("Lua function " + name + " not exists");
            return f;
        }

        public LuaTable GetTable(string name, bool beLogMiss = true)
        {
            LuaTable t = Find(name) as LuaTable;
            if (t == null && beLogMiss)
                Debugger.LogError("Lua table " + name + " not exists");
            return t;
        }

        public object this[string name]
        {
            get { return Find(name); }
        }

        /// <summary>The value at a dotted path from the globals, or null.</summary>
        object Find(string path)
        {
            int top = PushTraceback();
            L.RawGetInteger(LuaRegistry.Index, findRef);
            L.PushString(path);
            try
            {
                return PCall(top, 1)[0];
            }
            catch (LuaException)
            {
                return null;
            }
        }

        public void LuaSetTop(int newTop) { L.SetTop(newTop); }
        public void LuaGetField(int index, string key) { L.GetField(index, key); }
        public void LuaSetField(int index, string key) { L.SetField(index, key); }
        public int LuaGC(LuaGCOptions what, int data) { return L.GarbageCollector((LuaGC)what, data); }

        /// <summary>Calls a library opener with the state, leaving its one result (the library) on the stack.</summary>
        public void OpenLibs(LuaCSFunction open)
        {
            int n = open(L.Handle);
            if (n == 0)
                L.PushNil();
            else
                L.Pop(n - 1);
        }

        /// <summary>
        /// The baseType argument is ignored in this stub, unlike ToLua, where BeginClass also links
        /// the class to its base type's metatable so that inherited members resolve through it;
        /// here the three dictionaries only collect registrations until EndClass applies them.
        /// </summary>
        public void BeginClass(Type t, Type baseType)
        {
            classType = t;
            funcs = new Dictionary<string, LuaCSFunction>();
            gets = new Dictionary<string, LuaCSFunction>();
            sets = new Dictionary<string, LuaCSFunction>();
        }

        public void RegFunction(string name, LuaCSFunction func) { funcs[name] = func; }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null) gets[name] = get;
            if (set != null) sets[name] = set;
        }

        /// <summary>Hooks the metatable NLua gives the class's userdata, so that instances handed to
        /// Lua expose the registered functions and variables before NLua's own members.</summary>
        public void EndClass()
        {
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, classRef);
            // NLua makes a type's metatable when it first pushes an object of that type.
            lua.Push(RuntimeHelpers.GetUninitializedObject(classType));
            L.GetMetaTable(-1);
            L.Remove(-2);
            foreach (Dictionary<string, LuaCSFunction> d in new[] { funcs, gets, sets })
            {
                L.NewTable();
                foreach (KeyValuePair<string, LuaCSFunction> kv in d)
                {
                    PushFunction(kv.Value);
                    L.SetField(-2, kv.Key);
                }
            }
            L.Call(4, 0);
            L.SetTop(top);
        }

        void PushFunction(LuaCSFunction f)
        {
            KeraLua.LuaFunction kf = new KeraLua.LuaFunction(f.Invoke);
            keep.Add(kf);
            L.PushCFunction(kf);
        }

        public void Dispose()
        {
            s_states.Remove(L.Handle);
            if (Latest == this)
                Latest = null;
            lua.Dispose();
        }

        // ---- calls and values ----

        int PushTraceback()
        {
            int top = L.GetTop();
            L.GetGlobal("debug");
            L.GetField(-1, "traceback");
            L.Remove(-2);
            return top;
        }

        LuaException Error(int top)
        {
            object e = lua.Pop();
            L.SetTop(top);
            Exception inner = (e as Exception)?.InnerException;
            return new LuaException(e == null ? "error" : inner == null ? e.ToString() : e + " " + inner);
        }

        /// <summary>Calls the function above the traceback at top + 1; results, or null when none.</summary>
        object[] PCall(int top, int nargs)
        {
            if (L.PCall(nargs, -1, top + 1) != LuaStatus.OK)
                throw Error(top);
            int n = L.GetTop() - top - 1;
            object[] results = n == 0 ? null : new object[n];
            for (int i = n - 1; i >= 0; i--)
                results[i] = Wrap(lua.Pop());
            L.SetTop(top);
            return results;
        }

        internal object[] Call(NLua.LuaFunction func, IList<object> args)
        {
            int top = PushTraceback();
            lua.Push(func);
            foreach (object arg in args)
                PushValue(L, arg);
            return PCall(top, args.Count);
        }

        /// <summary>Pushes a value as ToLua does: a LuaByteBuffer as a string of its bytes, tables and
        /// functions as themselves, anything else through NLua.</summary>
        internal void PushValue(KeraLua.Lua to, object o)
        {
            if (o is LuaByteBuffer b)
            {
                if (b.buffer == null) to.PushNil(); else to.PushBuffer(b.buffer);
                return;
            }
            if (o is LuaTable t) o = t.table;
            else if (o is LuaFunction f) o = f.func;
            lua.Push(o);
            if (to.Handle != L.Handle)
                L.XMove(to, 1);
        }

        internal object ToObject(IntPtr state, int index)
        {
            KeraLua.Lua from = KeraLua.Lua.FromIntPtr(state);
            from.PushCopy(index);
            if (from.Handle != L.Handle)
                from.XMove(L, 1);
            return Wrap(lua.Pop());
        }

        internal object Wrap(object o)
        {
            if (o is NLua.LuaTable t) return new LuaTable(this, t);
            if (o is NLua.LuaFunction f) return new LuaFunction(this, f);
            return o;
        }

        internal int Length(NLua.LuaTable t)
        {
            lua.Push(t);
            int n = L.RawLen(-1);
            L.Pop(1);
            return n;
        }

        // ---- argument conversion for methods Lua reaches through NLua (see the glue) ----

        static char Kind(Type t)
        {
            if (t == typeof(LuaByteBuffer)) return 'B';
            if (t == typeof(LuaTable) || t == typeof(object)) return 'T';
            if (t == typeof(LuaFunction)) return 'F';
            return '.';
        }

        /// <summary>(object or class, name) → per argument the ToLua type to make of it, with 'R' first
        /// when a result is of a ToLua type; nil when the member needs nothing.</summary>
        static int SpecOf(IntPtr state)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(state);
            object o = Get(state).ToObject(state, 1);
            string name = s.Type(2) == LuaType.String ? s.ToString(2, false) : null;
            bool isStatic = o is NLua.ProxyType;
            Type type = isStatic ? ((NLua.ProxyType)o).UnderlyingSystemType : o?.GetType();
            if (type == null || name == null)
                return 0;
            var key = (type, isStatic, name);
            string spec;
            if (!s_specs.TryGetValue(key, out spec))
            {
                BindingFlags flags = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                char[] kinds = new char[32];
                bool any = false, ret = false;
                for (int i = 0; i < kinds.Length; i++) kinds[i] = '.';
                foreach (MethodInfo m in type.GetMethods(flags))
                {
                    if (m.Name != name) continue;
                    ret |= Kind(m.ReturnType) != '.' && m.ReturnType != typeof(object);
                    ParameterInfo[] ps = m.GetParameters();
                    for (int i = 0; i < ps.Length && i + 1 < kinds.Length; i++)
                    {
                        char k = Kind(ps[i].ParameterType);
                        if (k != '.') { kinds[i + (isStatic ? 0 : 1)] = k; any = true; }
                    }
                }
                spec = any || ret ? (ret ? "R" : ".") + new string(kinds).TrimEnd('.') : null;
                s_specs[key] = spec;
            }
            if (spec == null) return 0;
            s.PushString(spec);
            return 1;
        }

        /// <summary>(value, kind) → the ToLua object for a Lua string, table or function, else the value.</summary>
        static int ToCs(IntPtr state)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(state);
            LuaState st = Get(state);
            LuaType t = s.Type(1);
            string kind = s.ToString(2, false);
            if (kind == "B" && t == LuaType.String)
                st.lua.Push(new LuaByteBuffer(s.ToBuffer(1, false)));
            else if ((kind == "T" && t == LuaType.Table) || (kind == "F" && t == LuaType.Function))
                st.lua.Push(st.ToObject(state, 1));
            else
            {
                s.PushCopy(1);
                return 1;
            }
            if (s.Handle != st.L.Handle)
                st.L.XMove(s, 1);
            return 1;
        }

        /// <summary>(results...) → the same, with ToLua objects pushed as Lua values.</summary>
        static int Unwrap(IntPtr state)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(state);
            LuaState st = Get(state);
            int n = s.GetTop();
            for (int i = 1; i <= n; i++)
            {
                object o = s.Type(i) == LuaType.UserData ? st.ToObject(state, i) : null;
                if (o is LuaByteBuffer || o is LuaTable || o is LuaFunction)
                    st.PushValue(s, o);
                else
                    s.PushCopy(i);
            }
            return n;
        }
    }
}
