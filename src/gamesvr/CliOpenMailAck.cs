/*
 * Reply to opening one mail: a result code in field 1 and the MailInfo in field 2. It has the same
 * shape as the delete and receive replies.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliOpenMailAck")]
  public class CliOpenMailAck : global::ProtoBuf.IExtensible
  {
    public CliOpenMailAck() {}
    
    /// <summary>
    /// OR_SUCCEED is the initial value and the default, so only a failure code takes up space on
    /// the wire.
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
    /// Left null when not assigned. A null is skipped on write, so a failed open can be sent with
    /// no mail data, and readers must null-check before use.
    /// </summary>
    private common.MailInfo _infos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.MailInfo infos
    {
      get { return _infos; }
      set { _infos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
