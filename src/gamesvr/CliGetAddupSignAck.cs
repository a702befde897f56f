/*
 * Reply to a cumulative sign-in reward claim: a result code, the sign_day it refers to, and the
 * items added. It is laid out like CliGet7daySignGiftAck, with sign_day in place of gift_idx.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetAddupSignAck")]
  public class CliGetAddupSignAck : global::ProtoBuf.IExtensible
  {
    public CliGetAddupSignAck() {}
    
    /// <summary>
    /// Only non-success codes are written, since OR_SUCCEED is the default.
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
    /// Same field type as CliGetAddupSignReq.sign_day, and omitted when 0.
    /// </summary>
    private int _sign_day = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sign_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sign_day
    {
      get { return _sign_day; }
      set { _sign_day = value; }
    }

    /// <summary>
    /// Repeated field 3 with no setter: each element is written as its own length-prefixed entry.
    /// Merging into an existing instance appends after its current items, so reused objects need
    /// clearing first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.ItemInfo> _add_items = new global::System.Collections.Generic.List<common.ItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"add_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.ItemInfo> add_items
    {
      get { return _add_items; }
    }

    /// <summary>
    /// Unknown-field store, created on demand, that keeps undeclared fields across a read and
    /// rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
