/*
 * Server notice about one piece of equipment: a uint flag in field 1 and the EquipInfo it concerns
 * in field 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliEquipInfoNotifyAck")]
  public class CliEquipInfoNotifyAck : global::ProtoBuf.IExtensible
  {
    public CliEquipInfoNotifyAck() {}
    
    /// <summary>
    /// Kept as a raw uint whose values this class does not interpret. 0 is the default, so a 0 flag
    /// never appears on the wire and reads back as 0 from the initializer.
    /// </summary>
    private uint _add_or_del = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add_or_del", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint add_or_del
    {
      get { return _add_or_del; }
      set { _add_or_del = value; }
    }

    /// <summary>
    /// Stays null if nothing was set, since a null submessage is skipped on write.
    /// </summary>
    private common.EquipInfo _equip;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.EquipInfo equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
