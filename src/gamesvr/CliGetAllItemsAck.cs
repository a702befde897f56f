/*
 * Full inventory snapshot: ItemInfo entries in repeated field 1 and EquipInfo entries in repeated
 * field 2. Both are readonly lists created in the field initializers, so neither is ever null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetAllItemsAck")]
  public class CliGetAllItemsAck : global::ProtoBuf.IExtensible
  {
    public CliGetAllItemsAck() {}
    
    /// <summary>
    /// Items and equipment travel in separate lists, and nothing in this class links an entry in
    /// one to an entry in the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.ItemInfo> _items = new global::System.Collections.Generic.List<common.ItemInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.ItemInfo> items
    {
      get { return _items; }
    }

    /// <summary>
    /// Field 2. Elements are read in wire order and appended, so the order sent is the order
    /// received.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.EquipInfo> _equips = new global::System.Collections.Generic.List<common.EquipInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.EquipInfo> equips
    {
      get { return _equips; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
