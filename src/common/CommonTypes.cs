using System;
namespace common
{
  /// <summary>
  /// Outcome of a player operation, field 1 of every operation ack.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"OPERATION_RESULT")]
  public enum OPERATION_RESULT
  {
    [global::ProtoBuf.ProtoEnum(Name=@"OR_SUCCEED", Value=0)]
    OR_SUCCEED = 0
  }

  /// <summary>
  /// Battle modes; GameModeManager maps its mode ids 1, 2 and 3 to these in order.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BATTLE_MODE_TYPE")]
  public enum BATTLE_MODE_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name=@"BT_LIMIT_MODE", Value=1)]
    BT_LIMIT_MODE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"BT_UNLIMIT_MODE", Value=2)]
    BT_UNLIMIT_MODE = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"BT_ONLINE_MODE", Value=3)]
    BT_ONLINE_MODE = 3
  }

  [global::ProtoBuf.ProtoContract(Name=@"RANK_TYPE")]
  public enum RANK_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name=@"LIMIT_MODE_RANK", Value=1)]
    LIMIT_MODE_RANK = 1
  }

  /// <summary>
  /// TOTAL_RANK is 0: CliGetRanksAck.time_type starts at 0 and declares TOTAL_RANK as its default.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RANK_TIME_TYPE")]
  public enum RANK_TIME_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name=@"TOTAL_RANK", Value=0)]
    TOTAL_RANK = 0
  }

  [global::ProtoBuf.ProtoContract(Name=@"SEX_TYPE")]
  public enum SEX_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name=@"MALE", Value=1)]
    MALE = 1
  }

  /// <summary>
  /// What a client statistic (CliStatisticForClientReq) reports.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"STATISTIC_TYPE")]
  public enum STATISTIC_TYPE
  {
    [global::ProtoBuf.ProtoEnum(Name=@"ST_STICK_TYPE", Value=1)]
    ST_STICK_TYPE = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"ST_LEAVE_BATTLE", Value=2)]
    ST_LEAVE_BATTLE = 2
  }

  [Serializable, ProtoBuf.ProtoContract(Name=@"MailInfo")]
  public class MailInfo : ProtoBuf.IExtensible
  {
    public MailInfo() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoBuf.ProtoContract(Name=@"GMTNoticeInfo")]
  public class GMTNoticeInfo : ProtoBuf.IExtensible
  {
    public GMTNoticeInfo() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request with no fields, such as the heartbeat.
  /// </summary>
  [Serializable, ProtoBuf.ProtoContract(Name=@"NullReq")]
  public class NullReq : ProtoBuf.IExtensible
  {
    public NullReq() {}
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
