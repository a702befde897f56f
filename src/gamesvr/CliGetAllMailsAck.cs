using System;
using System.Collections.Generic;
using ProtoBuf;
namespace gamesvr
{
  /// <summary>
  /// The whole mailbox. infos holds every MailInfo in the order they are received.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetAllMailsAck")]
  public class CliGetAllMailsAck : global::ProtoBuf.IExtensible
  {
    public CliGetAllMailsAck() {}
    
    /// <summary>
    /// Readonly and created with the object. An empty mailbox decodes to an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.MailInfo> _infos = new global::System.Collections.Generic.List<common.MailInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.MailInfo> infos
    {
      get { return _infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
