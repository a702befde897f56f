/*
 * Keeps a heartbeat with the gate server while the game is in the lobby or play state. Once a
 * nonzero user ID is read from Lua, Update sends an empty request whenever more than timeLag *
 * 1000 GetTime units have passed since the last send, which is 5000 at the default of 5.
 * SendHeardMsg, registered in Start, stamps each reply. With no reply for over four times that
 * interval, or a reply carrying an error code, the Lua function OffLIneStart is called. Outside
 * those states, both timestamps track the current time.
 */
using System.IO;
using UnityEngine;
using common;
using gamesvr;
using Pro;
using LuaInterface;


public class HeartController : SingletonComponent<HeartController>
{
    public int lastSendTime = 0;
    public int lastHeartRespTime = 0;
    public int lastCenterRespTime = 0;
    public ulong userId = 0;

    public float timeLag = 5.0f;

    /// <summary>
    /// Clears the user ID so it is read from Lua again, and restarts both timers from now.
    /// </summary>
    public void Duty()
    {
        userId = 0;
        lastHeartRespTime = UtilityFun.GetTime();
        lastSendTime = UtilityFun.GetTime();
    }

    public void Start()
    {
        Singleton<MsgMgr>.GetInstance().RegMsgCall((int)CS_CMD_ID.HEART_BEAT_REQUEST, SendHeardMsg);
    }

    public void Update()
    {
        if (Singleton<StateManager>.GetInstance().GetCurState().m_iKey == EGameState.eLobbyState || Singleton<StateManager>.GetInstance().GetCurState().m_iKey == EGameState.ePlayState)
        {
            //心跳包：5s发送一次
            if (userId == 0)
            {
                userId = Singleton<LuaManager>.GetInstance().GetUInt64Value("PacManUserId");
                if (userId == 0)
                {
                    
                    // Keeps both timers current until an ID exists, so the first send and the
                    // timeout are measured from when the ID first appears.
                    lastSendTime = UtilityFun.GetTime();
                    lastHeartRespTime = UtilityFun.GetTime();
                    return;
                }
            }

            if (UtilityFun.GetTime() - lastSendTime > timeLag * 1000)
            {
                //发送心跳
                common.NullReq req = new common.NullReq();

                Singleton<SocketMgr>.GetInstance().Request<common.NullReq>("GateServer", req, (ushort)CS_CMD_ID.HEART_BEAT_REQUEST, userId);
                lastSendTime = UtilityFun.GetTime();
                print("发送心跳包");
            }

            // That is 20000 units at the default timeLag. lastHeartRespTime is not updated here,
            // so OffLIneStart is called on every frame until a reply arrives or the state changes,
            // and any exception is dropped.
            if (lastHeartRespTime != 0 && UtilityFun.GetTime() - lastHeartRespTime > timeLag * 4 * 1000)
            {
                try
                {
                    LuaFunction luaFun = Singleton<LuaManager>.GetInstance().GetFunction("OffLIneStart");
                    luaFun.Call();
                    luaFun.Dispose();
                }
                catch (System.Exception e)
                {

                }
            }

        }
        else
        {
            lastSendTime = UtilityFun.GetTime();
            lastHeartRespTime = UtilityFun.GetTime();
        }
    }
    public void SendHeardMsg(int command, uint nErrCode, MemoryStream buf)
    {
        print("回包了：----->" + command);
        print("回包了：----->" + nErrCode);
        // Any reply, with or without an error, counts as a response for the timeout.
        lastHeartRespTime = UtilityFun.GetTime();
        if (nErrCode != 0)
        {
            try
            {

                print("server is null");
                LuaFunction luaFun = Singleton<LuaManager>.GetInstance().GetFunction("OffLIneStart");
                luaFun.Call();
                luaFun.Dispose();
            }
            catch (System.Exception e)
            {
                
            }
        }
    }

}
