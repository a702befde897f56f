/*
 * Hands received messages from the receive thread to the thread that calls Update. ProcMsg copies
 * the body out of the socket's receive buffer and offers it first to the Lua side. It queues the
 * message only if a C# handler is registered for the command. Update takes the queued batch under
 * the lock and calls each handler in arrival order, with a MemoryStream over the copied body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MsgCS
{
    public MsgCS(int id, uint errCode, byte[] buf)
    {
        m_id = id;
        m_errCode = errCode;
        if (buf != null)
            m_Stream = new MemoryStream(buf);
    }
    public int m_id;
    public uint m_errCode;
    public MemoryStream m_Stream;
};
public class MsgMgr : Singleton<MsgMgr>
{
    public delegate void DelegateMethod(int command, uint nErrCode, MemoryStream buf);
    /// <summary>
    /// 消息处理列表
    /// </summary>
    public Dictionary<int, DelegateMethod> m_dicCprocessMsg = new Dictionary<int, DelegateMethod>();

    public List<MsgCS> m_listMsgCS = new List<MsgCS>();

    private List<MsgCS> msgList = new List<MsgCS>();

    /// <summary>
    /// 处理消息
    /// </summary>
    /// <param name="command"></param>
    /// <param name="buf"></param>
    public void ProcMsg(int command, uint nErrCode, byte[] srcbuf, Int32 offest, Int32 len)
    {

        Debug.Log("recv message from C#QXR111111111111111: " + command);

        byte[] bufs = null;
        // A zero-length body gives a null stream in MsgCS rather than an empty one.
        if (len != 0)
        {
            bufs = new byte[len];
            System.Array.Copy(srcbuf, offest, bufs, 0, len);
        }
        else
        {
            bufs = null;
        }
        // When the Lua side reports the command handled, C# handlers never see it.
        if (PbManager.GetInstance().LuaProcessMessage(command, nErrCode, bufs)) return;
        bool registered;
        // Handlers are registered on the main thread while this runs on the receive thread.
        lock (m_dicCprocessMsg)
        {
            registered = m_dicCprocessMsg.ContainsKey(command);
        }
        if (registered)
        {
            lock (m_listMsgCS)
            {
                m_listMsgCS.Add(new MsgCS(command, nErrCode, bufs));
            }
        }
    }

    public void RegMsgCall(int command, DelegateMethod fun)
    {
        lock (m_dicCprocessMsg)
        {
            // Registering a command again replaces its earlier handler.
            m_dicCprocessMsg[command] = fun;
        }
    }

    public void Update()
    {
        msgList.Clear();
        lock (m_listMsgCS)
        {
            if (m_listMsgCS.Count > 0)
            {
                // The batch is copied and the shared list cleared inside the lock. Handlers then
                // run without holding it, so ProcMsg is not kept waiting.
                msgList = new List<MsgCS>(m_listMsgCS);
                m_listMsgCS.Clear();
            }
        }
        for (int i = 0; i < msgList.Count; ++i)
        {
            MsgCS msg = msgList[i];
            m_dicCprocessMsg[msg.m_id](msg.m_id, msg.m_errCode, msg.m_Stream);
        }
    }
}
