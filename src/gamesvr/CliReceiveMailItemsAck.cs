/*
 * Reply to collecting a mail's attached items: a result code in field 1 and the MailInfo in field
 * 2. It is laid out like CliOpenMailAck.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliReceiveMailItemsAck")]
  public class CliReceiveMailItemsAck : global::ProtoBuf.IExtensible
  {
    public CliReceiveMailItemsAck() {}
    
    /// <summary>
    /// Defaults to OR_SUCCEED, so a success writes no field 1 and a reader sees success when the
    /// field is absent.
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
    /// Null until set and then omitted, so handlers must not assume mail data comes with every
    /// reply.
    /// </summary>
    private common.MailInfo _infos;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.MailInfo infos
    {
      get { return _infos; }
      set { _infos = value; }
    }
    /// <summary>
    /// Stores fields not declared here when a message is read, so they are kept on
    /// re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
