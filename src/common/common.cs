/*
 * Declares the protobuf-net message contracts of the common namespace. They are plain classes
 * whose properties map to numbered protobuf fields and hold data without any logic. When writing,
 * the serializer uses each ProtoMember number and format and skips any field whose value equals
 * its DefaultValue. When reading, fields absent from the wire keep their initializer value.
 * Messages nest by reference: RankInfo and FriendInfo carry a PlayerSimpleInfo, UseItemInfo
 * carries an ItemInfo, and the two list wrappers hold repeated restriction entries. Each class
 * also keeps an extension object, so fields it does not declare survive a read-then-write round
 * trip.
 */
using System;
namespace common
{
        /// <summary>
        /// Flat record of string and uint fields numbered 1 to 10. Every field is optional, so an
        /// instance left at all defaults serializes to zero bytes.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"DeviceInfo")]
  public class DeviceInfo : ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs a parameterless constructor here because it creates the instance first
    /// and then assigns each field it reads from the wire.
    /// </summary>
    public DeviceInfo() {}
    
    /// <summary>
    /// Starts non-null, so a reader that never sees field 1 still gets a usable string, and the
    /// DefaultValue check keeps an unset value off the wire.
    /// </summary>
    private string _account_id = string.Empty;
    /// <summary>
    /// The number 1 is the field's identity on the wire, while Name only labels it in schema
    /// output. Renaming the property is harmless, but renumbering it breaks data already written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string account_id
    {
      get { return _account_id; }
      // The setter accepts null. protobuf-net skips a null string when writing, so the field is
      // then absent exactly as if it held its default.
      set { _account_id = value; }
    }
    private string _appid = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"appid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string appid
    {
      get { return _appid; }
      set { _appid = value; }
    }
    private uint _area = default(uint);
    /// <summary>
    /// TwosComplement on a uint gives a plain varint. Values below 128 take one byte, and 300 takes
    /// two bytes (0xAC 0x02).
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint area
    {
      get { return _area; }
      set { _area = value; }
    }
    private string _device = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"device", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string device
    {
      get { return _device; }
      set { _device = value; }
    }
    private string _deviceuuid = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deviceuuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string deviceuuid
    {
      get { return _deviceuuid; }
      set { _deviceuuid = value; }
    }
    private uint _channel = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    /// <summary>
    /// Written as a length-prefixed UTF-8 string like the other string fields. Nothing here checks
    /// its format.
    /// </summary>
    private string _ip = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ip
    {
      get { return _ip; }
      set { _ip = value; }
    }
    private string _os = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"os", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string os
    {
      get { return _os; }
      set { _os = value; }
    }
    private string _osvers = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"osvers", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string osvers
    {
      get { return _osvers; }
      set { _osvers = value; }
    }
    private string _cpscid = string.Empty;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"cpscid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cpscid
    {
      get { return _cpscid; }
      set { _cpscid = value; }
    }
    /// <summary>
    /// Holds wire fields this contract does not declare. ProtoBuf.Extensible creates it lazily and
    /// only when createIfMissing is true, and writes its contents back on serialize, so extra
    /// fields from a sender with a larger schema are kept when the message is re-sent.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so callers reach it only through an IExtensible reference, not as a
    /// public member of the class.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Pairs a nested player record with a position number and a score.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"RankInfo")]
  public class RankInfo : ProtoBuf.IExtensible
  {
    public RankInfo() {}
    
    /// <summary>
    /// Null by default, and a null nested message is not written. When field 1 is absent on the
    /// wire, pinfo stays null, so readers must check it before dereferencing.
    /// </summary>
    private PlayerSimpleInfo _pinfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerSimpleInfo pinfo
    {
      get { return _pinfo; }
      set { _pinfo = value; }
    }
    private uint _sort_num = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sort_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sort_num
    {
      get { return _sort_num; }
      set { _sort_num = value; }
    }
    /// <summary>
    /// The score travels as text, so ordering by it needs a numeric parse. Compared as strings,
    /// "10" sorts before "9".
    /// </summary>
    private string _score = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string score
    {
      get { return _score; }
      set { _score = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Size example: item_id 5 with item_count 0 serializes to two bytes, tag 0x08 then 0x05,
        /// because the zero count equals its DefaultValue and is skipped.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"ItemInfo")]
  public class ItemInfo : ProtoBuf.IExtensible
  {
    public ItemInfo() {}
    
    private uint _item_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// As a uint the count cannot be negative. Subtracting past zero wraps to a value near
    /// 4294967295, which still serializes, as a five-byte varint.
    /// </summary>
    private uint _item_count = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_count
    {
      get { return _item_count; }
      set { _item_count = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        [Serializable, ProtoBuf.ProtoContract(Name=@"EquipInfo")]
  public class EquipInfo : ProtoBuf.IExtensible
  {
    public EquipInfo() {}
    
    private uint _equip_id = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint equip_id
    {
      get { return _equip_id; }
      set { _equip_id = value; }
    }
    /// <summary>
    /// 32-bit unsigned, so it ends at 4294967295. This class fixes no unit for it.
    /// </summary>
    private uint _create_time = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }
    /// <summary>
    /// Signed fields use TwosComplement, not ZigZag, so a negative value is sign-extended to a
    /// ten-byte varint. A position of -1 costs eleven bytes with its tag, against two bytes for 1.
    /// </summary>
    private int _position = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// param1 through param4 use the same encoding, so each negative one carries the same ten-byte
    /// cost.
    /// </summary>
    private int _param1 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param1
    {
      get { return _param1; }
      set { _param1 = value; }
    }
    private int _param2 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param2
    {
      get { return _param2; }
      set { _param2 = value; }
    }
    private int _param3 = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param3
    {
      get { return _param3; }
      set { _param3 = value; }
    }
    private int _param4 = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"param4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param4
    {
      get { return _param4; }
      set { _param4 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Wraps an ItemInfo together with a numeric type code. The nested item is written as a
        /// length-prefixed submessage under field 2.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"UseItemInfo")]
  public class UseItemInfo : ProtoBuf.IExtensible
  {
    public UseItemInfo() {}
    
    private uint _use_item_type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"use_item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint use_item_type
    {
      get { return _use_item_type; }
      set { _use_item_type = value; }
    }
    /// <summary>
    /// Stays null until assigned or read. An empty but non-null ItemInfo is still written as field
    /// 2 with length zero, and reading that yields a non-null ItemInfo with both values 0, so null
    /// and empty stay distinguishable.
    /// </summary>
    private ItemInfo _use_item_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"use_item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ItemInfo use_item_info
    {
      get { return _use_item_info; }
      set { _use_item_info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Nested by both RankInfo.pinfo and FriendInfo.info, so a change to its fields changes the
        /// wire content of both messages.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"PlayerSimpleInfo")]
  public class PlayerSimpleInfo : ProtoBuf.IExtensible
  {
    public PlayerSimpleInfo() {}
    
    /// <summary>
    /// Encoded as a ulong varint. Every value up to 2^64-1 fits in at most ten bytes, and zero is
    /// omitted like the other defaults.
    /// </summary>
    private ulong _user_id = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private string _nick_name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nick_name
    {
      get { return _nick_name; }
      set { _nick_name = value; }
    }
    private uint _level = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private uint _head_icon = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint head_icon
    {
      get { return _head_icon; }
      set { _head_icon = value; }
    }
    /// <summary>
    /// Defaults to SEX_TYPE.MALE, and that value is never written. A reader therefore cannot tell
    /// an explicit MALE from an absent field, because both come back as MALE.
    /// </summary>
    private SEX_TYPE _sex = SEX_TYPE.MALE;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(SEX_TYPE.MALE)]
    public SEX_TYPE sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        [Serializable, ProtoBuf.ProtoContract(Name=@"FriendInfo")]
  public class FriendInfo : ProtoBuf.IExtensible
  {
    public FriendInfo() {}
    
    private uint _add_tm = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add_tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint add_tm
    {
      get { return _add_tm; }
      set { _add_tm = value; }
    }
    private uint _online = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint online
    {
      get { return _online; }
      set { _online = value; }
    }
    /// <summary>
    /// Null unless set or received. Field 3 is skipped when null, so a FriendInfo without it
    /// arrives with info null.
    /// </summary>
    private PlayerSimpleInfo _info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PlayerSimpleInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Numbers add_tm as field 2, while FriendInfo uses 1 for add_tm and 2 for online. Bytes
        /// written as one type therefore cannot be read as the other: an add_tm here would land in
        /// FriendInfo.online.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"DBFriendInfo")]
  public class DBFriendInfo : ProtoBuf.IExtensible
  {
    public DBFriendInfo() {}
    
    /// <summary>
    /// A ulong varint like PlayerSimpleInfo.user_id, so values from one can be stored in the other
    /// without truncation.
    /// </summary>
    private ulong _friend_id = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong friend_id
    {
      get { return _friend_id; }
      set { _friend_id = value; }
    }
    private uint _add_tm = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add_tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint add_tm
    {
      get { return _add_tm; }
      set { _add_tm = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Its fields 1 and 2 match those of RestrictionInfo. A RestrictionInfo payload parses here
        /// with expired_tm kept in the extension object, and an SRestrictionInfo payload parses as
        /// RestrictionInfo with expired_tm 0.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"SRestrictionInfo")]
  public class SRestrictionInfo : ProtoBuf.IExtensible
  {
    public SRestrictionInfo() {}
    
    private uint _rtype = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rtype
    {
      get { return _rtype; }
      set { _rtype = value; }
    }
    private uint _value = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint value
    {
      // Inside this accessor, value is the setter's implicit parameter rather than the property of
      // the same name, so this stores the incoming number in _value.
      get { return _value; }
      set { _value = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Repeated container: each SRestrictionInfo is written as its own field-1 entry, in list
        /// order. An empty list writes nothing, and a null entry cannot be serialized.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"SRestrictionInfos")]
  public class SRestrictionInfos : ProtoBuf.IExtensible
  {
    public SRestrictionInfos() {}
    
    /// <summary>
    /// Readonly and without a setter. protobuf-net fills it by calling Add on the existing list, so
    /// deserializing into an instance that already holds items appends to them instead of replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SRestrictionInfo> _infos = new global::System.Collections.Generic.List<SRestrictionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SRestrictionInfo> infos
    {
      // Callers change the contents through this reference. Because the field cannot be
      // reassigned, empty it with Clear() rather than replacing the list.
      get { return _infos; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        [Serializable, ProtoBuf.ProtoContract(Name=@"RestrictionInfo")]
  public class RestrictionInfo : ProtoBuf.IExtensible
  {
    public RestrictionInfo() {}
    
    private uint _rtype = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rtype
    {
      get { return _rtype; }
      set { _rtype = value; }
    }
    private uint _value = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Field 3 exists only in this type and is what separates it from SRestrictionInfo. Its default
    /// 0 is not written.
    /// </summary>
    private uint _expired_tm = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expired_tm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint expired_tm
    {
      get { return _expired_tm; }
      set { _expired_tm = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Same shape as SRestrictionInfos but holds RestrictionInfo entries. Both lists use field
        /// 1 and their entry types overlap on fields 1 and 2, so either list's bytes parse as the
        /// other.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"RestrictionInfos")]
  public class RestrictionInfos : ProtoBuf.IExtensible
  {
    public RestrictionInfos() {}
    
    /// <summary>
    /// Same append-on-read behaviour as the SRestrictionInfos list: reuse an instance only after
    /// clearing this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RestrictionInfo> _infos = new global::System.Collections.Generic.List<RestrictionInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RestrictionInfo> infos
    {
      get { return _infos; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Fourteen optional fields numbered 1 to 14, all inside the one-byte tag range of 1 to 15.
        /// A field numbered 16 or higher would need a two-byte tag. For example, rank 3 and
        /// kill_count 2 with everything else at default encode as four bytes: 0x20 0x03 0x28 0x02.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"BattleResultInfo")]
  public class BattleResultInfo : ProtoBuf.IExtensible
  {
    public BattleResultInfo() {}
    
    /// <summary>
    /// Defaults to BT_LIMIT_MODE, which is then omitted. Readers receive BT_LIMIT_MODE whenever the
    /// sender left mode unset or set it to that value.
    /// </summary>
    private BATTLE_MODE_TYPE _mode = BATTLE_MODE_TYPE.BT_LIMIT_MODE;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(BATTLE_MODE_TYPE.BT_LIMIT_MODE)]
    public BATTLE_MODE_TYPE mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    private uint _finish_score = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finish_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint finish_score
    {
      get { return _finish_score; }
      set { _finish_score = value; }
    }
    private uint _total_score = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint total_score
    {
      get { return _total_score; }
      set { _total_score = value; }
    }
    private uint _rank = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private uint _kill_count = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kill_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint kill_count
    {
      get { return _kill_count; }
      set { _kill_count = value; }
    }
    private uint _alive_time = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"alive_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint alive_time
    {
      get { return _alive_time; }
      set { _alive_time = value; }
    }
    private uint _death_times = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"death_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint death_times
    {
      get { return _death_times; }
      set { _death_times = value; }
    }
    private uint _max_kill = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"max_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_kill
    {
      get { return _max_kill; }
      set { _max_kill = value; }
    }
    private uint _super_god = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"super_god", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint super_god
    {
      get { return _super_god; }
      set { _super_god = value; }
    }
    /// <summary>
    /// medal1 to medal5 are independent fields 10 to 14. Only the nonzero ones are written, so a
    /// result without medals adds no bytes for them.
    /// </summary>
    private uint _medal1 = default(uint);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"medal1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint medal1
    {
      get { return _medal1; }
      set { _medal1 = value; }
    }
    private uint _medal2 = default(uint);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"medal2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint medal2
    {
      get { return _medal2; }
      set { _medal2 = value; }
    }
    private uint _medal3 = default(uint);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"medal3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint medal3
    {
      get { return _medal3; }
      set { _medal3 = value; }
    }
    private uint _medal4 = default(uint);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"medal4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint medal4
    {
      get { return _medal4; }
      set { _medal4 = value; }
    }
    private uint _medal5 = default(uint);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"medal5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint medal5
    {
      get { return _medal5; }
      set { _medal5 = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
        /// <summary>
        /// Seven uint counters numbered 1 to 7. The class enforces no relation between sessions,
        /// scores and the two per-mode scores, so any total they should agree on is up to whoever
        /// fills them.
        /// </summary>
        [Serializable, ProtoBuf.ProtoContract(Name=@"BattleInfo")]
  public class BattleInfo : ProtoBuf.IExtensible
  {
    public BattleInfo() {}
    
    private uint _sessions = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sessions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sessions
    {
      get { return _sessions; }
      set { _sessions = value; }
    }
    private uint _scores = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint scores
    {
      get { return _scores; }
      set { _scores = value; }
    }
    private uint _limit_mode_score = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limit_mode_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint limit_mode_score
    {
      get { return _limit_mode_score; }
      set { _limit_mode_score = value; }
    }
    private uint _unlimit_mode_score = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unlimit_mode_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint unlimit_mode_score
    {
      get { return _unlimit_mode_score; }
      set { _unlimit_mode_score = value; }
    }
    private uint _kills = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"kills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint kills
    {
      get { return _kills; }
      set { _kills = value; }
    }
    private uint _max_kill = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint max_kill
    {
      get { return _max_kill; }
      set { _max_kill = value; }
    }
    /// <summary>
    /// A plain uint with no range check here, so any value round-trips unchanged.
    /// </summary>
    private uint _next_ai_type = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"next_ai_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint next_ai_type
    {
      get { return _next_ai_type; }
      set { _next_ai_type = value; }
    }
    /// <summary>
    /// Same unknown-field holder as in the other contracts, so fields numbered above 7 from another
    /// sender are preserved here and written back when the message is re-sent.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
