// Stand-in for ToLua's LuaLooper: the per-frame driver of the Lua state. ToLua's beat events
// (UpdateBeat and the like, from its own Lua library) are not in the game's Lua; what is left
// is the step of Lua's garbage collector after each frame.
using UnityEngine;

namespace LuaInterface
{
    public class LuaLooper : MonoBehaviour
    {
        /// <summary>The state to drive; when unset (LuaManager does not set it), the latest one made.</summary>
        public LuaState luaState;

        void LateUpdate()
        {
            LuaState state = luaState ?? LuaState.Latest;
            if (state != null)
                state.LuaGC(LuaGCOptions.LUA_GCSTEP, 0);
        }
    }
}
