/*
 * A state step that, while PacManOffLineManager reports Line as false, advances a TTSWork set up
 * in In with 8000 and 10. When the work fires, it either gives up through LoginDisConnection or
 * retries the Lua LoginServer call. Update returns true only once Line is true, and Out closes the
 * offline UI and jumps to the lobby.
 */
using UnityEngine;
using Pro;

public class LobbyStateToReConnectionProduce : BaseStateProduce
{
    private TTSWork m_work = new TTSWork();

    public override void In()
    {
        m_work.Init(8000, 10);
    }

    public override bool Update(float deltaTime)
    {
        if (!SingletonComponent<PacManOffLineManager>.GetInstance().Line)
        {
            bool isExit;
            if (m_work.Update(out isExit))
            {
                if (isExit)
                {
                    SingletonComponent<PacManOffLineManager>.GetInstance().LoginDisConnection();
                    return false;
                }

                Singleton<LuaManager>.GetInstance().CallFunction("LoginServerInit.LoginServer", 1);
                return false;
            }

            return false;
        }
        return true;
    }

    public override void Out()
    {
        Singleton<LuaManager>.GetInstance().CallFunction("UIOffLineController.Close");
        Singleton<LuaManager>.GetInstance().CallFunction("JumpToLobbyState");
    }
}
