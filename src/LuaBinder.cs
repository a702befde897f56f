// Registers the game's ToLua wraps (ToLua generates this file from the wrapped types).
using LuaInterface;

public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		HeartControllerWrap.Register(L);
	}
}
