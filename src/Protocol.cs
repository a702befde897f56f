/*
 * Builds outgoing frames in an 8192-byte buffer owned by a pooled instance. GetProtocol reuses a
 * freed instance or makes a new one, and FreeProtocol puts one back for reuse. MessageBytes writes
 * the header, whose length field covers header plus body, then the body, and returns that total.
 * For a 10-byte body the total is 18 + 10 = 28, with the body at bytes 18 to 27.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class Protocol
{

    #region 内存池管理
    static Queue<Protocol> s_FreeReq = new Queue<Protocol>();
    // 提供一个静态函数获取一个协议缓存
    public static Protocol GetProtocol()
    {
        if (s_FreeReq.Count > 0)
        {
            return s_FreeReq.Dequeue();
        }
        return new Protocol();
    }

    // 提供回收协议缓存的能力
    public static void FreeProtocol(Protocol pro)
    {
        s_FreeReq.Enqueue(pro);
    }

    private Protocol()
    {
        if (null == m_buffer)
            m_buffer = new byte[8192];
    }
    #endregion

    const short HEAD_LENGTH = 4;

    byte[] m_buffer;
    public byte[] Buffer { get { return m_buffer; } }

    public UInt32 MessageBytes(byte[] buff, int length, UInt16 messageCommand, UInt64 userID = 0)
    {
        UInt32 nSize = MessageHeader.GetHeaderLen();
        // A null body gives a header-only frame of 18 bytes, whatever length says.
        if (buff != null)
            nSize += (UInt32)length;
        MessageHeader.Header header = new MessageHeader.Header(nSize, messageCommand, userID, 0);
        int out_size;
        byte[] head = ObjectBytesTrans.StructToBytes(header, out out_size);
        int nOffest = out_size;
        // head is ObjectBytesTrans's shared array, so it is copied at once.
        Array.Copy(head, 0, m_buffer, 0, nOffest);
        if (buff != null)
            Array.Copy(buff, 0, m_buffer, nOffest, length);
        return nSize;
    }

    public UInt32 MessageObj2Bytes<T, TMessage, TBuilder>(T messageObj, UInt16 messageCommand, UInt64 userID = 0)
    {
        MemoryStream stream = new MemoryStream();
        ProtoBuf.Serializer.Serialize<T>(stream, messageObj);
        // GetBuffer exposes the stream's whole internal array, which may be longer than the data,
        // so stream.Length bounds the copy.
        return MessageBytes(stream.GetBuffer(), (int)stream.Length, messageCommand, userID);
    }

    public UInt32 MessageLua(LuaInterface.LuaByteBuffer lb, UInt16 messageCommand, UInt64 userID)
    {
        return MessageBytes(lb.buffer, lb.buffer.Length, messageCommand, userID);
    }
}
