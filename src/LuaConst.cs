/*
 * Holds static Lua settings: source folders under the project data path, a per-platform resource
 * folder under persistent data, and debugger switches.
 */
using System.IO;
using UnityEngine;

//Modify This File PathPrefix
public static class LuaConst {

    public static  string luaDir = UnityEngine.Application.dataPath + "/LuaFramework/Lua";
    public static  string toluaDir = UnityEngine.Application.dataPath + "/LuaFramework/ToLua/Lua";
    public static  string osDir = "Android";
    /// <summary>
    /// Built once from osDir at static initialisation, so later changes to osDir do not update it
    /// or zbsDir.
    /// </summary>
    public static  string luaResDir  = string.Format("{0}/{1}/Lua",UnityEngine.Application.persistentDataPath, LuaConst.osDir)  ;

    public static string zbsDir = luaResDir + "/mobdebug/";
    public static bool openLuaSocket = true;
    
    public static bool openZbsDebugger = false;
   
   
}
