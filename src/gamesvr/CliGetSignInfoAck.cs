/*
 * Snapshot of a player's sign-in state as five independent ints in fields 1 to 5, with no result
 * code. Each is omitted when 0, so an all-zero state serializes to an empty message and reads back
 * as all zeros.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetSignInfoAck")]
  public class CliGetSignInfoAck : global::ProtoBuf.IExtensible
  {
    public CliGetSignInfoAck() {}
    
    /// <summary>
    /// Stored as an int with no bounds in this class. Negative values are possible and cost ten
    /// bytes each under TwosComplement.
    /// </summary>
    private int _signed_days = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"signed_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int signed_days
    {
      get { return _signed_days; }
      set { _signed_days = value; }
    }

    /// <summary>
    /// Kept separate from signed_days, and nothing here relates the two counts or checks one
    /// against the other.
    /// </summary>
    private int _re_signed_days = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"re_signed_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int re_signed_days
    {
      get { return _re_signed_days; }
      set { _re_signed_days = value; }
    }

    /// <summary>
    /// Field 3, default 0, written only when nonzero.
    /// </summary>
    private int _sign_rights = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sign_rights", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sign_rights
    {
      get { return _sign_rights; }
      set { _sign_rights = value; }
    }

    /// <summary>
    /// Has no explicit initializer, but an int field starts at 0 anyway, which matches the declared
    /// default.
    /// </summary>
    private int _addup_signed_days;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addup_signed_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int addup_signed_days
    {
      get { return _addup_signed_days; }
      set { _addup_signed_days = value; }
    }

    /// <summary>
    /// An int rather than a bool, so any value can be sent. 0 is the default and is omitted.
    /// </summary>
    private int _today_signed;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"today_signed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int today_signed
    {
      get { return _today_signed; }
      set { _today_signed = value; }
    }
    /// <summary>
    /// Keeps fields this contract does not declare, created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
