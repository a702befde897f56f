using System;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  /// <summary>
  /// Ids of the client requests that the code names through this enum; they are the
  /// gamesvr_message_cmd values of the same messages.
  /// </summary>
  public enum CS_CMD_ID
  {
    CLIENT_STATISTIC_REQUEST = gamesvr_message_cmd.cli_statistic_for_client_cmd,
    HEART_BEAT_REQUEST = gamesvr_message_cmd.cli_keep_alive_cmd,
  }

  /// <summary>
  /// A statistic the client reports (cli_statistic_for_client_cmd): its kind and a value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliStatisticForClientReq")]
  public class CliStatisticForClientReq : global::ProtoBuf.IExtensible
  {
    public CliStatisticForClientReq() {}

    private common.STATISTIC_TYPE _stype = common.STATISTIC_TYPE.ST_STICK_TYPE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(common.STATISTIC_TYPE.ST_STICK_TYPE)]
    public common.STATISTIC_TYPE stype
    {
      get { return _stype; }
      set { _stype = value; }
    }

    private uint _value = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
