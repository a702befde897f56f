/*
 * Declares protobuf-net message contracts for battle data: a result reply, a battle info lookup
 * pair, a restart pair and a score and time sync request. Each class is a plain holder whose
 * ProtoMember tags define the wire format. Each also keeps an extension store through IExtensible,
 * so fields it does not declare survive a read-and-write round trip.
 */
using System;
using ProtoBuf;

namespace gamesvr
{
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"CliSubmitBattleResultAck")]
    public class CliSubmitBattleResultAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Filled by Extensible.GetExtensionObject, which creates the store only when
        /// createIfMissing is true; it holds wire fields that no member here declares.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        public CliSubmitBattleResultAck() { }
        private int _award_coins;
        /// <summary>
        /// The ref lets the helper create the store and cache it in the field.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative value costs ten bytes. With
        /// IsRequired false and a DefaultValue, protobuf-net omits a zero, and a reader leaves the
        /// field at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"award_coins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int award_coins
        {
            get { return _award_coins; }
            set { _award_coins = value; }
        }
    }

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"CliGetPlayerBattleInfoReq")]
    public class CliGetPlayerBattleInfoReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public CliGetPlayerBattleInfoReq() { }
        private ulong _playerid;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Tag 1 and its type must stay fixed for peers built from this contract to decode the
        /// field. A ulong in TwosComplement is an unsigned varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
    }

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"CliGetPlayerBattleInfoAck")]
    public class CliGetPlayerBattleInfoAck : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public CliGetPlayerBattleInfoAck() { }
        private bool _friend_flag;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friend_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool friend_flag
        {
            get { return _friend_flag; }
            set { _friend_flag = value; }
        }
        /// <summary>
        /// Nested message; when tag 2 is absent the property stays null, so readers must check it
        /// before use.
        /// </summary>
        private common.BattleInfo _info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public common.BattleInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"CliRestartBattleReq")]
    public class CliRestartBattleReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public CliRestartBattleReq() { }
        /// <summary>
        /// The initializer must match the DefaultValue below. protobuf-net omits a mode equal to
        /// BT_LIMIT_MODE when writing and assigns nothing when reading it back, so an omitted mode
        /// relies on this starting value.
        /// </summary>
        private common.BATTLE_MODE_TYPE _mode = common.BATTLE_MODE_TYPE.BT_LIMIT_MODE;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(common.BATTLE_MODE_TYPE.BT_LIMIT_MODE)]
        public common.BATTLE_MODE_TYPE mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"CliRestartBattleAck")]
    public class CliRestartBattleAck : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public CliRestartBattleAck() { }
        /// <summary>
        /// As in the request, the initializer and DefaultValue must agree for an omitted mode to
        /// decode as BT_LIMIT_MODE.
        /// </summary>
        private common.BATTLE_MODE_TYPE _mode = common.BATTLE_MODE_TYPE.BT_LIMIT_MODE;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(common.BATTLE_MODE_TYPE.BT_LIMIT_MODE)]
        public common.BATTLE_MODE_TYPE mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// map_id and ai_type default to zero, so a zero value is never sent and cannot be told
        /// apart from an absent one.
        /// </summary>
        private int _map_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
        private int _ai_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ai_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ai_type
        {
            get { return _ai_type; }
            set { _ai_type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"CliBattleInfoSynchrReq")]
    public class CliBattleInfoSynchrReq : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public CliBattleInfoSynchrReq() { }
        /// <summary>
        /// score and game_tm follow the same default-omission rule, so zero values add no bytes to
        /// the message.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _game_tm;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int game_tm
        {
            get { return _game_tm; }
            set { _game_tm = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
