/*
 * Server notice carrying one ItemInfo as field 1 and nothing else.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliItemInfoNotifyAck")]
  public class CliItemInfoNotifyAck : global::ProtoBuf.IExtensible
  {
    public CliItemInfoNotifyAck() {}
    
    /// <summary>
    /// Null means nothing is written, and a receiver of an empty message gets null here.
    /// </summary>
    private common.ItemInfo _item;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.ItemInfo item
    {
      get { return _item; }
      set { _item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
