/*
 * Lua-facing front for ServerMgr and SocketMgr: it stores and removes server entries, connects and
 * disconnects by key, forwards Lua byte buffers as requests and triggers resending. The
 * constructor subscribes to SocketMgr's OnConnect and OnDisconnect and re-raises them with only
 * the server key. SocketMgr.Init must therefore have created those events before this instance is
 * first built.
 */
using System;
using UnityEngine;
using UnityEngine.Events;





/// <summary>
/// lua网络接口
/// </summary>
public class LuaNet : Singleton<LuaNet>
{


    public class LuaNetEvent : UnityEvent<string>
    { }

    public UnityEvent<string> OnConnect { get; set; }

    public UnityEvent<string> OnDisconnect { get; set; }

    public LuaNet()
    {
        OnConnect = new LuaNetEvent();
        OnDisconnect = new LuaNetEvent();
        SocketMgr.GetInstance().OnConnect.AddListener(delegate (ServerIpPort info)
        {
            OnConnect.Invoke(info.key);
        });
        SocketMgr.GetInstance().OnDisconnect.AddListener(delegate (ServerIpPort info)
        {
            OnDisconnect.Invoke(info.key);
        });
    }

    /// <summary>
    /// 存储服务器信息
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="strDomain"></param>
    /// <param name="strIP"></param>
    /// <param name="nPort"></param>
    public void SaveServerInfo(string strKey, string strDomain, string strIP, int nPort)
    {
        ServerMgr.GetInstance().AddServerInfo(strKey, strDomain, strIP, nPort);
    }

    public void RemoveServerInfo(string strKey)
    {
        ServerMgr.GetInstance().RemoveServerInfo(strKey);
    }

    /// <summary>
    /// Returns false for an unknown key without trying; otherwise it returns the blocking connect's
    /// result.
    /// </summary>
    public bool Connect(string strKey)
    {
        ServerIpPort info = ServerMgr.GetInstance().GetServerInfo(strKey);
        if (info == null)
            return false;
        return SocketMgr.GetInstance().ConnectSocketImm(info);
    }


    /// <summary>
    /// Unknown keys are ignored, and closing this way raises no OnDisconnect.
    /// </summary>
    public void NotifyDisconnect(string strKey)
    {
        ServerIpPort info = ServerMgr.GetInstance().GetServerInfo(strKey);
        if (info != null)
            SocketMgr.GetInstance().DisconnectSocket(info);
    }

    public void NotifyDisconnectAll()
    {
        SocketMgr.GetInstance().DisconnectAll();
    }

    public void Request<T>(string serverKey, T t, UInt16 nCommand)
    {

    }
    
    public void Request4Lua(string serverKey, LuaInterface.LuaByteBuffer buff, UInt16 nCommand, UInt64 nUserID)
    {
        Debug.Log("Request4Lua");
        // A null buffer sends a header-only frame, and nUserID is written into the header.
        SocketMgr.GetInstance().Request(serverKey, buff, nCommand, nUserID);
    }

    public void ReConnectSendDelayMsg()
    {

    }

    public void SetCanSendMsg()
    {

    }
    /// <summary>
    /// 大厅网络中断重连机制专用
    /// </summary>
    public void LuaRegistEvent(UInt16 cli_login_cmd, UInt16 gate_player_register_cmd, UInt16 login_player_login_cmd)
    {
        // These ids are never kept for resending, so DoReSend will not send them again after a
        // reconnect.
        SocketMgr.s_NoReSendMsg.Add(cli_login_cmd);
        SocketMgr.s_NoReSendMsg.Add(gate_player_register_cmd);
        SocketMgr.s_NoReSendMsg.Add(login_player_login_cmd);
    }

    /// <summary>
    /// Resends every request still recorded for each server, including ones that may already have
    /// been sent but whose completion has not arrived.
    /// </summary>
    public void ReSendMsg()
    {
        SocketMgr.GetInstance().DoReSend();
    }
}
