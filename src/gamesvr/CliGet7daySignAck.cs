/*
 * Reply carrying two signed integers for seven-day sign-in state, days_count in field 1 and
 * received_gift in field 2, with no result code. Both are varints that are omitted when 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGet7daySignAck")]
  public class CliGet7daySignAck : global::ProtoBuf.IExtensible
  {
    public CliGet7daySignAck() {}
    
    /// <summary>
    /// Zero is the default and is left off the wire. A negative value becomes a ten-byte varint,
    /// because TwosComplement does not zigzag-encode.
    /// </summary>
    private int _days_count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"days_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int days_count
    {
      get { return _days_count; }
      set { _days_count = value; }
    }

    /// <summary>
    /// Sent as field 2 only when nonzero. The class attaches no meaning to the number, so any bit
    /// or index convention lives with whoever fills it.
    /// </summary>
    private int _received_gift = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"received_gift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int received_gift
    {
      get { return _received_gift; }
      set { _received_gift = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
