/*
 * Server reply listing every GMTNoticeInfo as repeated field 1. It has no result code, so an empty
 * list is the only way it reports no notices.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetAllGmtNoticesAck")]
  public class CliGetAllGmtNoticesAck : global::ProtoBuf.IExtensible
  {
    public CliGetAllGmtNoticesAck() {}
    
    /// <summary>
    /// Created empty and never replaced. An empty list produces no bytes, and reading such a
    /// message yields an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.GMTNoticeInfo> _infos = new global::System.Collections.Generic.List<common.GMTNoticeInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.GMTNoticeInfo> infos
    {
      get { return _infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
