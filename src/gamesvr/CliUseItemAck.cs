/*
 * Reply to an item use carrying the affected ItemInfo as field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliUseItemAck")]
  public class CliUseItemAck : global::ProtoBuf.IExtensible
  {
    public CliUseItemAck() {}
    
    /// <summary>
    /// Null is skipped on write, so an empty reply reads back with item_used null.
    /// </summary>
    private common.ItemInfo _item_used;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_used", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.ItemInfo item_used
    {
      get { return _item_used; }
      set { _item_used = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
