/*
 * Owns every live GameSocket by server key, along with per-server queues of sent requests. Init
 * creates the connect and disconnect events and starts a thread-pool loop that updates each socket
 * so receives stay posted. Request builds a frame in a pooled Protocol and records it in the
 * server's queue, unless its command is in s_NoReSendMsg, then sends it if the socket is
 * connected. A send success frees the matching record. Any failure marks the server in
 * m_errorSever and closes all sockets. Update raises OnDisconnect for each marked server, and
 * DoReSend sends every recorded request again after a reconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;

public class SocketMgr : Singleton<SocketMgr>
{


    /// <summary>
    /// The Protocol here stays out of the pool, its buffer still holding the frame, until a send
    /// success for its id removes this record.
    /// </summary>
    class RequstObj
    {
        public ServerIpPort Server;
        public Protocol m_pro;
        public int length;
        public UInt16 m_id;
        /// <summary>
        /// 保存记录断线重连发送消息包
        /// </summary>
        /// <param name="server"></param>
        /// <param name="pro"></param>
        /// <param name="size"></param>
        /// <param name="id"></param>
        public RequstObj(ServerIpPort server, Protocol pro, int size, UInt16 id)
        {
            Server = server;
            m_pro = pro;
            length = size;
            m_id = id;
        }
    }

    /// <summary>
    /// socket管理类的连接事件做为类成员变量
    /// 用于C#普通类往C#单例类上做事件订阅通知
    /// </summary>
    public class SocketEvent : UnityEvent<ServerIpPort>
    { }

    /// <summary>
    /// Both events stay null until Init runs. OnConnect is raised on the thread that connected, and
    /// OnDisconnect from Update.
    /// </summary>
    public UnityEvent<ServerIpPort> OnConnect { get; set; }

    public UnityEvent<ServerIpPort> OnDisconnect { get; set; }

    /// <summary>
    /// Time of the last reachability check, in UtilityFun.GetTime units; Update checks again once
    /// more than 3000 of them have passed.
    /// </summary>
    public int lastNetCheckTime = 0;

    // 描述：协程用到了主线程的对应的成员变量，当多个协程一起运行的时候，可能会有多个协程同时操作该变量，
    // 导致的错乱，会让我们该游戏出现混乱，因此我们必须使得游戏下的协程是线程安全的
    // 这里采用加锁的方式保证线程安全
    private object lockObj = new object();

    /// <summary>
    /// One socket per server key, guarded by lockObj; a reconnect replaces the entry.
    /// </summary>
    private Dictionary<string, GameSocket> m_socketList = new Dictionary<string, GameSocket>();

    /// <summary>
    /// One queue per server, in send order. A success callback frees the oldest request with its
    /// id, so those of one id must complete in that same order.
    /// </summary>
    private Dictionary<string, Queue<RequstObj>> m_RequstListDic = new Dictionary<string, Queue<RequstObj>>();



    /// <summary>
    /// Keys of servers reported as failed, added from any thread under its own lock and drained by
    /// Update.
    /// </summary>
    public HashSet<string> m_errorSever = new HashSet<string>();

    #region 大厅断线重连的机制
    /// <summary>
    /// Commands listed here skip the resend queue, and OnSendMsgSuccess skips the same ids.
    /// </summary>
    public static HashSet<UInt16> s_NoReSendMsg = new HashSet<UInt16>();
    #endregion

    void OnDestroy()
    {
        DisconnectAll();
    }

    public virtual void SocketOnClose(ServerIpPort sip)
    { }

    public virtual void SocketOnConnectSuccess(ServerIpPort sip)
    { }

    public void Init()
    {
        OnConnect = new SocketEvent();
        OnDisconnect = new SocketEvent();
        ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadRec));
    }
    /// <summary>
    /// Never returns. Each pass snapshots the sockets and lets each post a receive if none is
    /// outstanding. It ignores any exception and sleeps 10 ms before the next pass.
    /// </summary>
    public void ThreadRec(System.Object state)
    {
        while (true)
        {
            try
            {
                List<GameSocket> sockets = null;
                // Takes lockObj, as add and remove do. The list is copied so sockets are updated
                // without holding a lock.
                lock (lockObj)
                {
                    sockets = new List<GameSocket>(m_socketList.Values);
                }
                if (sockets != null)
                {
                    foreach (GameSocket socket in sockets)
                    {
                        socket.Update();
                    }
                }
                sockets = null;
            }
            catch
            {

            }
            Thread.Sleep(10);
        }
    }



    /// <summary>
    /// 立即用户请求连接
    /// </summary>
    /// <param name="info"></param>
    public bool ConnectSocketImm(ServerIpPort info)
    {
        GameSocket gc = new GameSocket();
        return gc.ConnectByIP(info.key, info.ip, info.port);

    }


    public void AddToSocketList(string strKey, GameSocket gc)
    {
        // Only keys still known to ServerMgr are listed. A listed socket starts receiving on the
        // next background pass.
        ServerIpPort info = ServerMgr.GetInstance().GetServerInfo(strKey);
        if (info != null)
        {
            lock (lockObj)
            {
                if (m_socketList.ContainsKey(strKey))
                {
                    m_socketList.Remove(strKey);
                }
                m_socketList.Add(strKey, gc);
                SocketOnConnectSuccess(info);
            }
        }
    }

    GameSocket GetGameSocket(string strKey)
    {

        lock (lockObj)
        {
            if (m_socketList.ContainsKey(strKey))
            {
                return m_socketList[strKey];
            }
        }
        return null;
    }

    /// <summary>
    /// Closes and unlists the socket for that key. An unknown key is ignored, and no OnDisconnect
    /// is raised.
    /// </summary>
    public void DisconnectSocket(ServerIpPort connectServer)
    {
        lock (lockObj)
        {
            if (m_socketList.ContainsKey(connectServer.key))
            {
                GameSocket gc = m_socketList[connectServer.key];
                gc.Disconnect();
                m_socketList.Remove(connectServer.key);
            }
        }
    }

    /// <summary>
    /// Closes every socket and empties the list but keeps the request queues, so DoReSend can send
    /// them after reconnecting.
    /// </summary>
    public void DisconnectAll()
    {
        lock (lockObj)
        {

            foreach (var item in m_socketList)
            {
                item.Value.Disconnect();
            }
            m_socketList.Clear();
        }
    }
    /// <param name="strKey">serverkey 服务器标记，需要连接这个Key</param>
    /// <param name="req"></param>
    /// <param name="command">消息协议号，所有和业务相关的功能差异化</param>
    public void Request<T>(string strKey, T req, UInt16 command, UInt64 nUserID)
    {
        // GetBuffer can be longer than the serialized data, so the stream's length is passed as
        // the body size.
        MemoryStream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<T>(stream, req);
        Request(strKey, stream.GetBuffer(), (int)stream.Length, command, nUserID);
    }
    public void Request(string strKey, LuaInterface.LuaByteBuffer buff, UInt16 command, UInt64 nUserID)
    {
		if (null == buff)
		{
			Request(strKey, null, 0, command, nUserID);
		}
		else
		{
			Request(strKey, buff.buffer, buff.buffer.Length, command, nUserID);
		}
    }
    public void Request(string strKey, Byte[] buff, int length, UInt16 command, UInt64 nUserID)
    {
        ServerIpPort connectServer = ServerMgr.GetInstance().GetServerInfo(strKey);
        if (connectServer == null)
        {
            Debug.Log("Connect Setver is null!!!!!!!!!!!");
            return;
        }
        // The Protocol leaves the pool here and returns when a send success for this id frees its
        // record.
        Protocol pro = Protocol.GetProtocol();
        int messageSize = (int)pro.MessageBytes(buff, length, command, nUserID);
        #region 发送普通协议
        Request(connectServer, pro, messageSize, command);
        #endregion
    }

    /// <summary>
    /// msgID is not used. A failure on any server marks that key and closes every connection, and
    /// listeners hear of it only when Update next runs.
    /// </summary>
    public void OnSendMsgFailed(string Key, UInt16 msgID)
    {
        lock (m_errorSever)
        {
            m_errorSever.Add(Key);
        }
        DisconnectAll();
    }


    /// <summary>
    /// 发送消息成功,将发送队列的该消息释放掉
    /// </summary>
    /// <param name="Key"></param>
    public void OnSendMsgSuccess(string Key, UInt16 msgID)
    {
        // Id 0 is what failure reports use, so no record is freed for it.
        if (msgID == 0)
            return;
        if (s_NoReSendMsg.Contains(msgID))
            return;
        lock (m_RequstListDic)
        {
            Queue<RequstObj> Requstlist;
            if (m_RequstListDic.TryGetValue(Key, out Requstlist))
            {
                // Returns the oldest request with this id to the pool; a request queued unsent
                // ahead of it keeps its place for the resend.
                RequstObj obj = Requstlist.FirstOrDefault(item => item.m_id == msgID);
                if (obj != null)
                {
                    // The queue is rebuilt without that one record, keeping order. For example,
                    // records for ids 5, 7, 5 and a success for 5 leave 7, 5.
                    m_RequstListDic[Key] = new Queue<RequstObj>(Requstlist.Where(item => item != obj));
                    Protocol.FreeProtocol(obj.m_pro);
                }
            }
        }

    }

    /// <summary>
    /// 大厅重连之后，发送消息
    /// </summary>
    public void DoReSend()
    {
        // The queues are taken out and the shared map cleared under the lock. Resending goes back
        // through addRequest, which takes the same lock and adds each request to a fresh queue.
        Dictionary<string, Queue<RequstObj>> dict = new Dictionary<string, Queue<RequstObj>>();
        lock (m_RequstListDic)
        {
            foreach (string key in m_RequstListDic.Keys)
            {
                dict[key] = m_RequstListDic[key];
            }
            m_RequstListDic.Clear();
        }
        foreach (Queue<RequstObj> queue in dict.Values)
        {
            while (queue.Count > 0)
            {
                try
                {
                    RequstObj obj = queue.Dequeue();
                    // Exceptions from one request are ignored and the rest still go out.
                    Request(obj.Server, obj.m_pro, obj.length, obj.m_id);
                }
                catch
                {

                }
            }
        }
    }

    private void addRequest(ServerIpPort server, Protocol pro, int size, UInt16 id)
    {
        if (s_NoReSendMsg.Contains(id))
        {
            Protocol.FreeProtocol(pro);
            return;
        }
        // The first request for a server creates its queue.
        lock (m_RequstListDic)
        {
            if (m_RequstListDic.ContainsKey(server.key))
            {
                m_RequstListDic[server.key].Enqueue(new RequstObj(server, pro, size, id));
            }
            else
            {
                m_RequstListDic.Add(server.key, new Queue<RequstObj>());
                m_RequstListDic[server.key].Enqueue(new RequstObj(server, pro, size, id));
            }
        }

    }

    private void Request(ServerIpPort connectServer, Protocol pro, int message_size, UInt16 msgID)
    {
        // Recording comes before the socket check, so a request made while disconnected is kept
        // and sent by DoReSend after reconnecting.
        addRequest(connectServer, pro, message_size, msgID);
        if (connectServer == null)
            return;
        GameSocket gc = GetGameSocket(connectServer.key);
        if (gc != null)
        {
            if (!gc.IsConnect())
            {
                return;
            }
            gc.Request(pro.Buffer, message_size, msgID);
        }
    }



    public void Update()
    {
        // When no network is reachable, this is reported as a failure of the "GateServer" key,
        // which closes every connection.
        if (UtilityFun.GetTime() - lastNetCheckTime > 3000)
        {
            lastNetCheckTime = UtilityFun.GetTime();
            {
                if (!NetCheck.CheckNet())
                {
                    OnSendMsgFailed("GateServer", 0);
                }
            }
        }
        // The lock is held while handlers run, so failure reports from other threads wait until
        // this pass ends. Each failed key with a known server raises OnDisconnect once, and
        // handler exceptions are ignored.
        lock (m_errorSever)
        {
            while (m_errorSever.Count > 0)
            {
                foreach (string key in m_errorSever)
                {
                    try
                    {
                        ServerIpPort server = ServerMgr.GetInstance().GetServerInfo(key);
                        if (OnDisconnect != null && server != null)
                            OnDisconnect.Invoke(server);
                    }
                    catch
                    {
                    }
                }
                m_errorSever.Clear();
            }
        }
    }


}
