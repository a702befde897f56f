/*
 * Wraps the game's single LuaState. Init must run first: it creates the state, opens the native
 * libraries, registers the C# bindings, starts the state, and runs ProjectLua/main.lua and its
 * Initialize function. It then makes sure the LuaLooper singleton exists. The other methods
 * forward to that state to run files, fetch functions, tables and globals, call functions and
 * collect garbage; after Close they fail because the state is null.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// 处理所有与lua相关的内容---并不完善
/// 可以直接一站式调用流程：
/// 主工程主动调用luau函数：
/// 给luau传递参数：
/// 调用luau的返回值
/// </summary>
public class LuaManager : Singleton<LuaManager>
{
    private LuaState lua;

    public LuaState GetLuaState()
    {
        return lua;
    }

    public void Init()
    {
        lua = new LuaState();
        OpenLibs();
        // Clears what the library setup left on the stack, including the _LOADED table that
        // OpenCJson pushes and does not pop.
        lua.LuaSetTop(0); 
        LuaBinder.Bind(lua);
        
        lua.Start();
        StartMain();

        SingletonComponent<LuaLooper>.GetInstance();
    }
    /// <summary>
    /// 初始化加载第三方库
    /// </summary>
    void OpenLibs()
    {
        lua.OpenLibs(LuaDLL.luaopen_pb);
        lua.OpenLibs(LuaDLL.luaopen_sproto_core);
        lua.OpenLibs(LuaDLL.luaopen_protobuf_c);
        lua.OpenLibs(LuaDLL.luaopen_lpeg);
		lua.OpenLibs(LuaDLL.luaopen_bit);
		lua.OpenLibs(LuaDLL.luaopen_socket_core);
        this.OpenCJson();
    }
    /// <summary>
    /// 初始化启动脚本加载器
    /// </summary>
    void StartMain()
    {
        lua.DoFile("ProjectLua/main.lua");

        LuaFunction main = lua.GetFunction("Initialize",true);
        main.Call();
        main.Dispose();
    }
    /// <summary>
    /// 初始化cjson
    /// </summary>
    protected void OpenCJson()
    {
        // Pushes the _LOADED registry table. Each LuaSetField(-2, ...) then stores the module left
        // on top into it, which is where require looks for loaded modules.
        lua.LuaGetField(LuaIndexes.LUA_REGISTRYINDEX, "_LOADED");
        lua.OpenLibs(LuaDLL.luaopen_cjson);
        lua.LuaSetField(-2, "cjson");

        lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
        lua.LuaSetField(-2, "cjson.safe");
    }

    /// <summary>
    /// 执行Lua文件,
    /// </summary>
    public object[] DoFile(string filename)
    {
        return lua.DoFile(filename);
    }

    public LuaFunction GetLuaFunction(string name, bool beLogMiss = true)
    {
        return lua.GetFunction(name, beLogMiss);
    }

    public LuaTable GetLuaTable(string fullPath, bool beLogMiss = true)
    {
        return lua.GetTable(fullPath, beLogMiss);
    }

    public int GetIntValue(string name)
    {
        try
        {
            // A missing global comes back null and converts to 0, and a non-numeric string throws
            // and also yields 0. A double 2.5 rounds to 2 and 3.5 rounds to 4.
            return Convert.ToInt32(lua[name]);
        }
        catch
        {
            return 0;
        }
    }

    public UInt64 GetUInt64Value(string name)
    {
        try
        {
            return Convert.ToUInt64(lua[name]);
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// 调用Lua函数,传入参数,获取返回值
    /// </summary>
    public object[] CallFunction(string funcName, params object[] args)
    {
        // The function is fetched fresh and disposed on each call; if it is missing, the method
        // returns null.
        LuaFunction func = lua.GetFunction(funcName, true);
        if (func != null)
        {
            object[] objs = func.Call(args);
            func.Dispose();
            return objs;
        }
        return null;
    }

    public void Close()
    {
        lua.Dispose();
        lua = null;
    }

    /// <summary>
    /// 获取Lua函数
    /// </summary>
    public LuaFunction GetFunction(string funcName)
    {
        return lua.GetFunction(funcName, true);
    }
         

    public void LuaGC()
    {
        lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT, 0);
    }
}
