/*
 * Reply to a single-mail delete: a result code in field 1 and, in field 2, a MailInfo message
 * nested as a length-prefixed submessage.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliDeleteMailAck")]
  public class CliDeleteMailAck : global::ProtoBuf.IExtensible
  {
    public CliDeleteMailAck() {}
    
    /// <summary>
    /// OR_SUCCEED is both the initial value and the declared default, so a successful reply leaves
    /// field 1 off the wire.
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
    /// Null unless set. protobuf-net skips a null member when writing, so a reply without field 2
    /// reads back with infos still null, and handlers must check for that.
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
