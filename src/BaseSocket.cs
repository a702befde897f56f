/*
 * Keeps one TCP connection to a server and frames its traffic. ConnectByIP resolves the host,
 * opens a blocking connection on the first resolved address and reports the result through
 * OnConnectComp, which subclasses override. Send records the message id in m_queMsg and starts an
 * asynchronous send; its completion, OnSendComp, reports success or failure for that id to
 * SocketMgr. Receiving is driven from outside by repeated Update calls. RecMsg posts one receive
 * at a time into the free tail of m_RecvBuffer, and OnSocketRecvData cuts each complete
 * header-plus-body frame out of the buffered bytes and hands its body to ProcessResponse.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class BaseSocket
{
    private const Int32 BUFSIZE = 1024;
    /// <summary>
    /// Every constructor sets this from the marshalled header size, which is 18 bytes for the
    /// packed header, and all instances share it.
    /// </summary>
    private static Int32 HEAD_LENGTH = 0;
    private string domainIp;
    private Int32 port;
    protected string strKey;
    private IPAddress ipAddress;
    private Socket m_Socket;
    /// <summary>
    /// Holds received bytes that are not yet consumed, starting at index 0. m_RecvPtr is their
    /// count and also where the next receive writes. A frame longer than this 8192-byte array is
    /// rejected.
    /// </summary>
    private byte[] m_RecvBuffer;
    private Int32 m_RecvPtr;
    /// <summary>
    /// True while a receive is outstanding, so Update posts no second one. It is cleared only after
    /// a receive that returned data.
    /// </summary>
    private bool m_bBegin = false;
    protected Queue<UInt16> m_queMsg = new Queue<UInt16>();
    public BaseSocket()
    {
        HEAD_LENGTH = (Int32)MessageHeader.GetHeaderLen();
        m_RecvBuffer = new byte[8192];
        m_RecvPtr = 0;
    }

    public bool ConnectByIP(string strKey, string strIP, Int32 nPort)
    {
        port = nPort;
        domainIp = string.Empty;
        // Accepts a literal address or a host name, and only the first result is used. This runs
        // before the try, so a resolution failure is thrown to the caller rather than reported
        // through OnConnectComp.
        IPAddress[] addresses = Dns.GetHostAddresses(strIP);
        ipAddress = addresses[0];
        this.strKey = strKey;
        lock (this)
        {
            try
            {

                // 新建一个Socket对象。
                if (m_Socket != null)
                {
                    Close();
                }
                // The new connection starts with an empty buffer and no receive posted, whatever
                // the earlier one left behind.
                m_RecvPtr = 0;
                m_bBegin = false;
                // The socket must be created with the same address family as the target address,
                // or Connect fails.
                if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    Debug.Log("Connect InterNetworkV6");
                    m_Socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);//InterNetworkV6
                }
                else
                {
                    Debug.Log("Connect InterNetwork");
                    m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                IPEndPoint iep = new IPEndPoint(ipAddress, nPort);
                // Connect blocks the calling thread until the connection is made or fails; a
                // failure lands in the catch below.
                m_Socket.Connect(ipAddress, nPort);
                OnConnectComp(true);
            }
            catch (Exception)
            {
                // The socket that failed to connect is closed, so IsConnect reports false.
                Close();
                OnConnectComp(false);
                return false;

            }
            return true;

        }
    }

    public void Send(byte[] data, Int32 message_size, UInt16 msgID)
    {
        try
        {
            AsyncCallback asyncSendCallback = new AsyncCallback(OnSendComp);
            // Message ids are queued in the order BeginSend is called, before it, since a send can
            // complete at once. OnSendComp dequeues one id per completion, which pairs each
            // completion with its id only if completions arrive in that order. Completions run on
            // I/O threads, so the queue is locked.
            lock (m_queMsg)
            {
                m_queMsg.Enqueue(msgID);
            }
            m_Socket.BeginSend(data, 0, message_size, SocketFlags.None, asyncSendCallback, m_Socket);


        }
        catch (Exception)
        {
        }

    }

    void OnSendComp(IAsyncResult result)
    {
        // Each completion takes its id once, whether the send succeeded or failed.
        UInt16 msgID;
        lock (m_queMsg)
        {
            msgID = m_queMsg.Dequeue();
        }
        try
        {
            // EndSend throws when the send failed or the socket was closed in the meantime. Either
            // way the failure is reported, and OnSendMsgFailed marks the server and closes every
            // connection.
            m_Socket.EndSend(result);
            SocketMgr.GetInstance().OnSendMsgSuccess(strKey, msgID);

        }
        catch (Exception)
        {
            SocketMgr.GetInstance().OnSendMsgFailed(strKey, msgID);
        }
    }

    public void Update()
    {
        if (!m_bBegin)
            RecMsg();
    }
    /// <summary>
    /// 接收数据
    /// </summary>
    public void RecMsg()
    {
        if (m_Socket == null)
        {
            return;
        }
        try
        {
            // The receive writes at m_RecvPtr, after the bytes still waiting to form a full frame.
            if ((m_RecvBuffer.Length - m_RecvPtr) > 0)
            {
                m_bBegin = true;
                m_Socket.BeginReceive(m_RecvBuffer, m_RecvPtr, m_RecvBuffer.Length - m_RecvPtr, SocketFlags.None, new AsyncCallback(OnSocketRecvData), m_Socket);
            }
        }
        catch
        {
            SocketMgr.GetInstance().OnSendMsgFailed(strKey, 0);
        }

    }
    private void OnSocketRecvData(IAsyncResult ar)
    {
        Socket handler = ar.AsyncState as Socket;
        try
        {
            // A completion for a socket that Close has cleared, or that ConnectByIP has replaced,
            // is ignored. This keeps the old connection's shutdown from being taken as a failure
            // of the new one.
            if (m_Socket == null || m_Socket != handler)
            {
                return;
            }
            // EndReceive returns 0 when the peer closed the connection. Bytes already buffered are
            // still framed below before that is reported.
            int recNum = handler.EndReceive(ar);
            m_RecvPtr += recNum;

            // Example with an 18-byte header: 30 bytes are buffered and the header total is 25,
            // giving a 7-byte body at offset 18. The last 5 bytes move to the front, m_RecvPtr
            // becomes 5, and the loop stops because 5 is below 18.
            while (m_RecvPtr >= HEAD_LENGTH)
            {
                // The header is always read from offset 0, which is why consumed frames are
                // shifted out of the front of the buffer.
                MessageHeader.Header headerData = (MessageHeader.Header)ObjectBytesTrans.BytesToStruct(m_RecvBuffer, typeof(MessageHeader.Header));
                Int32 nCanReadLen = (Int32)(headerData.nHeadBodyTotalLen);
                Debug.Log("recv message from C#QXR111111112222222222222221111111: " + headerData.nMsgID + ":" + headerData.nHeadBodyTotalLen + ":" + headerData.nReVal);
                // A total below the header size or beyond the buffer can never be framed. The
                // buffered bytes are dropped and the outer catch reports a failure with id 0.
                if (nCanReadLen < HEAD_LENGTH || nCanReadLen > m_RecvBuffer.Length)
                {
                    m_RecvPtr = 0;
                    throw new InvalidOperationException("Invalid message length: " + headerData.nHeadBodyTotalLen);
                }
                if (m_RecvPtr >= nCanReadLen)//如果可读数据长度比这个数据大则已经读取到完整的数据包
                {
                    Int32 start_copy_index = HEAD_LENGTH;
                    Int32 copy_length = nCanReadLen - start_copy_index;


                    // A handler exception is only logged and the frame is still consumed, so one
                    // bad message does not stall the stream.
                    try
                    {
                        ProcessResponse(headerData.nMsgID, headerData.nReVal, m_RecvBuffer, start_copy_index, copy_length);
                    }
                    catch
                    {
                        Debug.LogError("MsgError:" + headerData.nMsgID);
                    }
                    //处理数据
                    //拷贝剩余数据,并把m_RecvPtr重新定位
                    Array.Copy(m_RecvBuffer, nCanReadLen, m_RecvBuffer, 0, m_RecvPtr - nCanReadLen);
                    m_RecvPtr -= nCanReadLen;


                }
                else
                {
                    break;//不能从包头数据中获取到包大小
                }


            }
			if(recNum == 0)
			{
				SocketMgr.GetInstance().OnSendMsgFailed(strKey,0);
			}
			else
			{
				// m_bBegin is cleared only here. After a zero-byte read or an exception it stays
				// set, and no further receive is posted on this socket.
				m_bBegin = false;
			}
        }
        catch (Exception ex)
        {
            Debug.LogError("NetRec:"+ex.Message);
            SocketMgr.GetInstance().OnSendMsgFailed(strKey, 0);

        }

    }



    public void Close()
    {
        // m_Socket is cleared before the shutdown, so the receive that the shutdown completes
        // finds the socket replaced and does not report a failure (which would close every
        // connection).
        Socket socket = m_Socket;
        m_Socket = null;
        try
        {
            // Shutdown is attempted only on a connected socket. Exceptions from shutting down or
            // closing are ignored, and with no socket the call does nothing.
            if (socket != null )
            {
                if(socket.Connected)
                {
                    socket.Shutdown(SocketShutdown.Both);
                    Debug.LogError("断开连接1:" + strKey);
                }
              socket.Close();
                Debug.LogError("断开连接2:" + strKey);
            }
        }
        catch (Exception)
        {
        }

       
    }


    /// <summary>
    /// Copies length bytes one at a time from source_start_index to target_start_index and returns
    /// the target array. A null target gives null, and a null or empty source leaves the target
    /// untouched. Indexes past either array throw IndexOutOfRangeException.
    /// </summary>
    public byte[] WriteBytes(byte[] source_bytes, Int32 source_start_index, Int32 length, byte[] target_bytes, int target_start_index)
    {
        if (target_bytes == null)
            return null;
        if (source_bytes == null || source_bytes.Length == 0)
            return target_bytes;

        for (Int32 i = 0; i < length; i++)
        {
            target_bytes[target_start_index + i] = source_bytes[source_start_index + i];
        }
        return target_bytes;
    }

	/// <summary>
	/// Reports only whether a socket object is held. Close and a failed connect clear it, but a
	/// peer closing the connection does not.
	/// </summary>
	public bool IsConnect()
    {
        if (m_Socket == null)
            return false;

        return true;
    }

    /// <summary>
    /// data is the whole receive buffer, with the body at offest for len bytes. The buffer is
    /// shifted and overwritten after this returns, so an override must copy anything it keeps.
    /// </summary>
    public virtual void ProcessResponse(Int32 command, UInt32 nErrCode, byte[] data, Int32 offest, Int32 len)
    {

    }

    /// <summary>
    /// Called on the connecting thread while the instance lock is held: with true after Connect
    /// succeeds, and with false after any failure in the try.
    /// </summary>
    public virtual void OnConnectComp(bool is_success)
    {

    }
}
