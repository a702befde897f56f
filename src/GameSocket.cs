/*
 * Links BaseSocket to the managers. After a successful connect it registers itself in SocketMgr
 * under its key and raises SocketMgr.OnConnect with that server's entry. Each received frame goes
 * to s_msgPro when that is set, and otherwise to the MsgMgr singleton. A failed connect is not
 * reported here.
 */
using System;
using UnityEngine;


public class GameSocket : BaseSocket
{

    public static MsgMgr s_msgPro = null;
    public GameSocket()
    {
    }

    public override void OnConnectComp(bool is_success)
    {
        if (is_success)
        {
            SocketMgr.GetInstance().AddToSocketList(base.strKey, this);
			SocketMgr.GetInstance().OnConnect.Invoke(ServerMgr.GetInstance().GetServerInfo(base.strKey));
            Debug.Log("连接成功" + strKey);
        }
    }

    public void Request(byte[] message, Int32 message_size, UInt16 msgID)
    {
        Send(message, message_size, msgID);
    }


    public override void ProcessResponse(Int32 command, uint nErrCode, byte[] data, Int32 offest, Int32 len)
    {
        if (s_msgPro == null)
        {
            MsgMgr.GetInstance().ProcMsg(command, nErrCode, data, offest, len);
        }
        else
        {
            s_msgPro.ProcMsg(command, nErrCode, data, offest, len);
        }
    }




    public void Disconnect()
    {

        Dispose();
    }


    /// <summary>
    /// Disconnect and Dispose both just close the socket and log any exception.
    /// </summary>
    public void Dispose()
    {
        try
        {
            Close();
            GC.SuppressFinalize(this);

        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }
}
