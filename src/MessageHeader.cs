/*
 * Defines the header that starts every frame in both directions. Sequential layout with Pack = 1
 * leaves no padding, so GetHeaderLen gives 4 + 2 + 8 + 4 = 18 bytes, and marshalling copies the
 * fields in the host's native byte order. nHeadBodyTotalLen counts the header and the body
 * together.
 */
using System;
using System.Runtime.InteropServices;

public class MessageHeader
{


    [Serializable]
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct Header
    {
        /// <summary>
        /// 消息总长度
        /// </summary>
        public UInt32 nHeadBodyTotalLen;
        /// <summary>
        /// 命令ID
        /// </summary>
        public UInt16 nMsgID;
        /// <summary>
        /// 玩家ID
        /// </summary>
        public UInt64 nUserID;
        /// <summary>
        /// 返回值
        /// </summary>
        public UInt32 nReVal;
        public Header(UInt32 _nLen, UInt16 _nMsgID, UInt64 _nUserID, UInt32 _nReVal)
        {
            nHeadBodyTotalLen = _nLen;
            nMsgID = _nMsgID;
            nUserID = _nUserID;
            nReVal = _nReVal;
        }
        public override string ToString()
        {
            return string.Format("nLen = {0}, nMsgID = {1}, nUserID = {2}, nReVal = {3}",
                nHeadBodyTotalLen, nMsgID, nUserID, nReVal);
        }
    }
    public static UInt32 GetHeaderLen()
    {
        return (UInt32)Marshal.SizeOf(new Header());
    }
    
}
