/*
 * Client request naming one mail to delete by its unsigned id in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliDeleteMailReq")]
  public class CliDeleteMailReq : global::ProtoBuf.IExtensible
  {
    public CliDeleteMailReq() {}
    
    /// <summary>
    /// Encoded as a varint. An id of 0 equals the default and is not written, so a reader cannot
    /// tell an explicit 0 from a missing id.
    /// </summary>
    private uint _mail_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
