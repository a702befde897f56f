/*
 * Reply to a seven-day gift claim: a result code, the gift index it answers, and a repeated list
 * of ItemInfo entries granted. Scalars are omitted at their defaults, while the list is always
 * present in memory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGet7daySignGiftAck")]
  public class CliGet7daySignGiftAck : global::ProtoBuf.IExtensible
  {
    public CliGet7daySignGiftAck() {}
    
    /// <summary>
    /// Defaults to OR_SUCCEED, so only a non-success result is written to field 1.
    /// </summary>
    private common.OPERATION_RESULT _operation_result = common.OPERATION_RESULT.OR_SUCCEED;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operation_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(common.OPERATION_RESULT.OR_SUCCEED)]
    public common.OPERATION_RESULT operation_result
    {
      get { return _operation_result; }
      set { _operation_result = value; }
    }

    /// <summary>
    /// Same int type as the index in CliGet7daySignGiftReq. 0 is treated as the default and
    /// omitted.
    /// </summary>
    private int _gift_idx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gift_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gift_idx
    {
      get { return _gift_idx; }
      set { _gift_idx = value; }
    }

    /// <summary>
    /// Readonly and created up front, so callers add to it rather than replace it. protobuf-net
    /// fills it through the getter by appending each field-3 element, and an empty list writes no
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.ItemInfo> _add_items = new global::System.Collections.Generic.List<common.ItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"add_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.ItemInfo> add_items
    {
      get { return _add_items; }
    }

    /// <summary>
    /// Holds fields that this contract does not declare when protobuf-net reads them, so they
    /// survive re-serialization. GetExtensionObject creates the holder only when createIfMissing is
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
