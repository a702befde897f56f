/*
 * Client request to use an item, sending a whole ItemInfo as field 1 rather than just an id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliUseItemReq")]
  public class CliUseItemReq : global::ProtoBuf.IExtensible
  {
    public CliUseItemReq() {}
    
    /// <summary>
    /// Null when not set and then omitted, so the server may receive a request with no item.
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
