/*
 * Client sign-in request with one flag choosing a normal sign or a re-sign.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliSignReq")]
  public class CliSignReq : global::ProtoBuf.IExtensible
  {
    public CliSignReq() {}
    
    /// <summary>
    /// DataFormat.Default encodes a bool as a varint of 0 or 1. false is the default and is not
    /// written, so a plain sign request is an empty message.
    /// </summary>
    private bool _is_re_sign = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_re_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_re_sign
    {
      get { return _is_re_sign; }
      set { _is_re_sign = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
