/*
 * Client request to claim one seven-day sign-in gift, identified by an int index in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGet7daySignGiftReq")]
  public class CliGet7daySignGiftReq : global::ProtoBuf.IExtensible
  {
    public CliGet7daySignGiftReq() {}
    
    /// <summary>
    /// Index 0 is the default and is not serialized. The server sees the field as missing, and the
    /// initializer leaves it at 0 either way.
    /// </summary>
    private int _gift_idx = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gift_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gift_idx
    {
      get { return _gift_idx; }
      set { _gift_idx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
