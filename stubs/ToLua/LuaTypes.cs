// Stand-in for ToLua's LuaFunction, LuaTable, LuaDictTable, LuaByteBuffer, LuaException, Debugger and small types, over NLua.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LuaInterface
{
    /// <summary>
    /// PCall runs the pushed arguments through the same path as Call and discards the results. In
    /// ToLua, the results stay on the Lua stack to be read before EndPCall.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public static class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = (int)KeraLua.LuaRegistry.Index;
    }

    public enum LuaGCOptions
    {
        LUA_GCCOLLECT = 2,
        LUA_GCSTEP = 5,
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class Debugger
    {
        public static void LogError(string message) { UnityEngine.Debug.LogError(message); }
    }

    public class LuaFunction : IDisposable
    {
        internal readonly NLua.LuaFunction func;
        readonly LuaState state;
        readonly List<object> args = new List<object>();

        internal LuaFunction(LuaState state, NLua.LuaFunction func)
        {
            this.state = state;
            this.func = func;
        }

        /// <summary>Calls the function; its results, or null when it returns none. Throws LuaException.</summary>
        public object[] Call(params object[] args)
        {
            return state.Call(func, args);
        }

        public void BeginPCall() { args.Clear(); }
        public void Push(object arg) { args.Add(arg); }
        public void PCall() { state.Call(func, args); }
        public void EndPCall() { args.Clear(); }
        public void Dispose() { func.Dispose(); }
    }

    public class LuaTable : IDisposable
    {
        internal readonly NLua.LuaTable table;
        readonly LuaState state;

        internal LuaTable(LuaState state, NLua.LuaTable table)
        {
            this.state = state;
            this.table = table;
        }

        public int Length { get { return state.Length(table); } }
        public object this[int key] { get { return state.Wrap(table[(object)key]); } }
        public object this[string key] { get { return state.Wrap(table[(object)key]); } }

        public LuaDictTable ToDictTable()
        {
            List<DictionaryEntry> entries = new List<DictionaryEntry>();
            IDictionaryEnumerator e = table.GetEnumerator();
            while (e.MoveNext())
                entries.Add(new DictionaryEntry(e.Key, state.Wrap(e.Value)));
            return new LuaDictTable(entries);
        }

        public void Dispose() { table.Dispose(); }
    }

    public class LuaDictTable : IEnumerable<DictionaryEntry>
    {
        readonly List<DictionaryEntry> entries;

        internal LuaDictTable(List<DictionaryEntry> entries) { this.entries = entries; }

        public IEnumerator<DictionaryEntry> GetEnumerator() { return entries.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Bytes that Lua sees as a string. As in ToLua, a buffer without bytes equals null.</summary>
    public class LuaByteBuffer
    {
        public byte[] buffer;

        public LuaByteBuffer(byte[] buf) { buffer = buf; }

        public static bool operator ==(LuaByteBuffer a, LuaByteBuffer b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null)) return b.buffer == null;
            if (ReferenceEquals(b, null)) return a.buffer == null;
            return a.buffer == b.buffer;
        }

        public static bool operator !=(LuaByteBuffer a, LuaByteBuffer b) { return !(a == b); }
        public override bool Equals(object o) { return o is LuaByteBuffer b ? this == b : o == null && buffer == null; }
        public override int GetHashCode() { return buffer == null ? 0 : buffer.GetHashCode(); }
    }
}
