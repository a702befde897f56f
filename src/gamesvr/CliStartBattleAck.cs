/*
 * Reply to a battle start carrying the mode, a map id and an AI type, all as varint-encoded
 * numbers with no result code. Each is omitted when it equals its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliStartBattleAck")]
  public class CliStartBattleAck : global::ProtoBuf.IExtensible
  {
    public CliStartBattleAck() {}
    
    /// <summary>
    /// BT_LIMIT_MODE is both the initial value and the default, so a reply for that mode omits
    /// field 1.
    /// </summary>
    private common.BATTLE_MODE_TYPE _mode = common.BATTLE_MODE_TYPE.BT_LIMIT_MODE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(common.BATTLE_MODE_TYPE.BT_LIMIT_MODE)]
    public common.BATTLE_MODE_TYPE mode
    {
      get { return _mode; }
      set { _mode = value; }
    }

    /// <summary>
    /// 0 is the default and is omitted. The class does not check the id against any map list.
    /// </summary>
    private int _map_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }

    /// <summary>
    /// An int whose meaning this class does not define. 0 is the default and is left off the wire.
    /// </summary>
    private int _ai_type = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ai_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ai_type
    {
      get { return _ai_type; }
      set { _ai_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
