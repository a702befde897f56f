/*
 * Client submission of one battle result, nested as a BattleResultInfo submessage in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliSubmitBattleResultReq")]
  public class CliSubmitBattleResultReq : global::ProtoBuf.IExtensible
  {
    public CliSubmitBattleResultReq() {}
    
    /// <summary>
    /// Null when unset and then not written. A receiver of an empty message gets null here and must
    /// check for it.
    /// </summary>
    private common.BattleResultInfo _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.BattleResultInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
