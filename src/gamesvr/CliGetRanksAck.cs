/*
 * Ranking reply: which ranking (rank_type) and time window (time_type) it covers, the requesting
 * player's own RankInfo, and the list of RankInfo rows. Enums travel as varints, and the two
 * message-typed members are length-prefixed submessages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace gamesvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliGetRanksAck")]
  public class CliGetRanksAck : global::ProtoBuf.IExtensible
  {
    public CliGetRanksAck() {}
    
    /// <summary>
    /// LIMIT_MODE_RANK is both the initial value and the declared default, so that ranking type is
    /// never written to field 1.
    /// </summary>
    private common.RANK_TYPE _rank_type = common.RANK_TYPE.LIMIT_MODE_RANK;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(common.RANK_TYPE.LIMIT_MODE_RANK)]
    public common.RANK_TYPE rank_type
    {
      get { return _rank_type; }
      set { _rank_type = value; }
    }

    /// <summary>
    /// Has no initializer, so a new instance holds the enum's zero value. protobuf-net skips
    /// writing it only when it equals TOTAL_RANK, and leaves this field untouched when field 2 is
    /// absent on read.
    /// </summary>
    private common.RANK_TIME_TYPE _time_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(common.RANK_TIME_TYPE.TOTAL_RANK)]
    public common.RANK_TIME_TYPE time_type
    {
      get { return _time_type; }
      set { _time_type = value; }
    }

    /// <summary>
    /// Null when not set, and then absent from the output, so readers must handle a missing entry.
    /// </summary>
    private common.RankInfo _my_rank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public common.RankInfo my_rank
    {
      get { return _my_rank; }
      set { _my_rank = value; }
    }

    /// <summary>
    /// Field 4, repeated. It is separate from my_rank, so whether the player's own row also appears
    /// here depends only on what the sender adds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<common.RankInfo> _ranks = new global::System.Collections.Generic.List<common.RankInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<common.RankInfo> ranks
    {
      get { return _ranks; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
