/*
 * Reply to a sign-in action: a result code, whether it was a re-sign, and the items granted as
 * repeated field 3. It mirrors CliSignReq's flag so the reply can be matched to the kind of
 * request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliSignAck")]
  public class CliSignAck : global::ProtoBuf.IExtensible
  {
    public CliSignAck() {}
    
    /// <summary>
    /// OR_SUCCEED is the default and is omitted, so only failures appear in field 1.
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
    /// Has no initializer, so it starts false, matching the declared default. A bool is encoded as
    /// a varint of 0 or 1 and is written only when true.
    /// </summary>
    private bool _is_re_sign;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_re_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    public bool is_re_sign
    {
      get { return _is_re_sign; }
      set { _is_re_sign = value; }
    }

    /// <summary>
    /// Readonly list that callers fill with Add. Reading appends field-3 entries, and an empty
    /// grant writes no bytes but still reads back as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.ItemInfo> _add_items = new global::System.Collections.Generic.List<common.ItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"add_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.ItemInfo> add_items
    {
      get { return _add_items; }
    }

    /// <summary>
    /// Unknown-field store used by protobuf-net, created only when asked with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
