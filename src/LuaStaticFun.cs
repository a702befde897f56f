using LuaInterface;

/// <summary>
/// Static entry points exposed to Lua, forwarding to the C# singletons.
/// </summary>
public class LuaStaticFun
{
    public static string GetPbPath()
    {
        return UtilityFun.GetPbPath();
    }

    public static LuaByteBuffer LoadPBBuffer(string path)
    {
        return Singleton<ResourceManager>.GetInstance().LoadLuaPBBufferImmediate(path);
    }

    public static LuaByteBuffer LoadByteBuffer(string path)
    {
        return Singleton<ResourceManager>.GetInstance().LoadLuaByteBufferImmediate(path);
    }
} 
