/*
 * Routes network messages to Lua. Init asks Lua to load the protobuf definitions from the pb path
 * and records the integer keys of the global table pbsMsg as the ids Lua handles.
 * LuaProcessMessage queues only those ids under a lock on m_listMsgInfo. Update takes the whole
 * queue at once and passes each message to the Lua function ProcessMsg.
 */
using System;
using System.Collections.Generic;

using LuaInterface;
using UnityEngine;

public class PbManager : Singleton<PbManager>
{
    public List<MsgInfo> m_listMsgInfo = new List<MsgInfo>();
    LuaFunction ProcessMsglua = null;
    List<MsgInfo> msgList = new List<MsgInfo>();

    public class MsgInfo
    {
        public Int32 m_iID;
        public UInt32 m_errCode;
        public LuaByteBuffer m_kbuff;

        public MsgInfo(int id, uint errCode, byte[] buf)
        {
            m_iID = id;
            m_errCode = errCode;
            if (buf != null)
            {
                m_kbuff = new LuaByteBuffer(buf);
            }
            
        }
    }

    protected static HashSet<int> s_setLuaPb = new HashSet<int>();
    public void Init()
    {
        LuaManager luaMgr = Singleton<LuaManager>.GetInstance();
        string path = UtilityFun.GetPbPath();
		luaMgr.CallFunction ("InitPbs", path);


        LuaTable pbTable = Singleton<LuaManager>.GetInstance().GetLuaState().GetTable("pbsMsg", true);
        LuaDictTable pbInfo = pbTable.ToDictTable();
        foreach (System.Collections.DictionaryEntry kvPair in pbInfo)
        {
            // Keys arrive as objects; a key whose text is not an integer makes int.Parse throw
            // FormatException.
            s_setLuaPb.Add(int.Parse(kvPair.Key.ToString()));
        }

        pbTable.Dispose();
    }
    /// <summary>
    /// lua处理的mesage,lua线程处理
    /// </summary>
    public bool LuaProcessMessage(int command,uint nErrCode, byte[] buf)
    {
        // Returns true when the message is queued and false for ids outside the set.
        lock (m_listMsgInfo)
        {
            if (s_setLuaPb.Contains(command))
            {
                m_listMsgInfo.Add(new MsgInfo(command, nErrCode, buf));
                return true;
            }
        }

        return false;
    }
   
    public void Update()
    {
        msgList.Clear();
        // 首先把消息处理掉
        lock (m_listMsgInfo)
        {
            if (m_listMsgInfo.Count > 0 )
            {
                // Copying and clearing inside the lock keeps it short; the Lua calls below run
                // outside it.
                msgList = new List<MsgInfo>(m_listMsgInfo);
                m_listMsgInfo.Clear();
            }
        }

        for (int i = 0; i < msgList.Count; i++)
        {
            MsgInfo pushData = msgList[i];

            // luap本身有缓存
            if (ProcessMsglua == null)
            {
                // Looked up once and cached for later Updates.
                ProcessMsglua = Singleton<LuaManager>.GetInstance().GetFunction("ProcessMsg");
            }

            try
            {
                ProcessMsglua.BeginPCall();
                // Id and error code are pushed as strings. The buffer is pushed only when one was
                // given, so otherwise Lua receives two arguments.
                ProcessMsglua.Push(pushData.m_iID.ToString());
                ProcessMsglua.Push(pushData.m_errCode.ToString());
				if (pushData.m_kbuff != null)
				{
					ProcessMsglua.Push(pushData.m_kbuff);
				}

                ProcessMsglua.PCall();
                ProcessMsglua.EndPCall();
            }
            catch (LuaInterface.LuaException ex)
            {
                // 记录条信息
                Debug.Log("recv message from C# CallLua : " + pushData.m_iID);

                // A LuaException from one message is logged, and the loop goes on with the next
                // message.
                Debug.LogException(ex);
            }
        }
    }
}
