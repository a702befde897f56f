/*
 * Client request to open one mail, naming it by an unsigned id in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliOpenMailReq")]
  public class CliOpenMailReq : global::ProtoBuf.IExtensible
  {
    public CliOpenMailReq() {}
    
    /// <summary>
    /// Varint-encoded. An id of 0 is the default and is not sent, so 0 cannot be told apart from a
    /// missing id.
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
