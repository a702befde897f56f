/*
 * Client request for the cumulative sign-in reward of one sign_day, sent as an int in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetAddupSignReq")]
  public class CliGetAddupSignReq : global::ProtoBuf.IExtensible
  {
    public CliGetAddupSignReq() {}
    
    /// <summary>
    /// A value of 0 matches the default and is dropped on the wire. A request for day 0 therefore
    /// looks identical to an empty request.
    /// </summary>
    private int _sign_day = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sign_day
    {
      get { return _sign_day; }
      set { _sign_day = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
