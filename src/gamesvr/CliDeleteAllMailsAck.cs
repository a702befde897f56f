/*
 * Carries the single result code the server returns for a delete-all-mails request. It is a
 * protobuf-net contract with one optional enum field and a holder for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliDeleteAllMailsAck")]
  public class CliDeleteAllMailsAck : global::ProtoBuf.IExtensible
  {
    public CliDeleteAllMailsAck() {}
    
    /// <summary>
    /// Starts at OR_SUCCEED, which is also the declared default. protobuf-net therefore writes
    /// nothing for a success, and a reader that finds field 1 absent keeps OR_SUCCEED.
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
    /// Lazily holds any fields the reader did not recognise, so they are written back out if the
    /// message is re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
