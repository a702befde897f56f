/*
 * Client request to start a battle in a given mode, sent as an enum varint in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliStartBattleReq")]
  public class CliStartBattleReq : global::ProtoBuf.IExtensible
  {
    public CliStartBattleReq() {}
    
    /// <summary>
    /// BT_LIMIT_MODE is the initial value and the default, so a request for that mode is an empty
    /// message.
    /// </summary>
    private common.BATTLE_MODE_TYPE _mode = common.BATTLE_MODE_TYPE.BT_LIMIT_MODE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(common.BATTLE_MODE_TYPE.BT_LIMIT_MODE)]
    public common.BATTLE_MODE_TYPE mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
