/*
 * Declares protobuf-net data contracts for ten flat message types, each built only from int,
 * float, string, nested-enum and repeated int or string fields, with an int id at tag 1 in every
 * one. The serializer fills an instance through the property setters, and through the getters of
 * the read-only lists, matching incoming fields by tag number alone. On write, a scalar equal to
 * its declared default is left out, so the field initializers and DefaultValue attributes must
 * agree. Any field whose tag no property claims goes into the per-instance extension storage, so
 * it survives a read-then-write round trip. The types share no state, and nothing requires calls
 * in any particular order.
 */
namespace Pro
{
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	
	/// <summary>
	/// A message of two int scalars and one repeated int list. The Name here is the message name
	/// used for schema text; the binary wire format carries only tag numbers, so renaming the class
	/// does not change the bytes.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"landingaddupConfig")]
	[global::System.Serializable]
	public class landingaddupConfig : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Because the default is zero, an id of 0 is never written, and a message without tag 1
		/// reads back as 0. A record holding id 0 and a record with no id at all produce identical
		/// bytes.
		/// </summary>
		private int _id = default(int);
		/// <summary>
		/// TwosComplement stores the int as a plain varint: id 5 takes one payload byte, id 300
		/// takes two, and any negative id takes ten because it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			// The setter stores any int as given, including negatives and zero, with no range
			// check.
			set { _id = value; }
		}
		private int _day = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}
		/// <summary>
		/// The list is readonly with no setter, so the deserializer appends into this instance
		/// instead of assigning a new list. Merging a message that carries 3 into an object whose
		/// reward already holds [1,2] gives [1,2,3], not [3].
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _reward = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// IsPacked is not set, so each element is written as its own tag-3 entry. An empty list
		/// writes nothing and reads back as an empty list, never null, because of the field
		/// initializer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> reward
		{
			get { return _reward; }
		}
		/// <summary>
		/// Holds the raw bytes of fields whose tags match no property. It stays null until the
		/// Extensible helper is asked to create it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Hands the field by ref to the library helper, which allocates storage on first need when
		/// createIfMissing is true and otherwise returns whatever is already there, possibly null.
		/// This is what lets undeclared fields round-trip.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A message of an id, a nested enum, four int scalars and a repeated int list.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"gamemodeConfig")]
	[global::System.Serializable]
	public class gamemodeConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The initializer and the DefaultValue attribute below both name TIMEDMODE1. A value equal
		/// to it is left out on write, and a missing tag 2 reads back as the initializer. If only
		/// one of the two were changed, an omitted field would come back as something other than
		/// what was sent. The enum has no member for 0, so default(MODETPYE) would not be a named
		/// value.
		/// </summary>
		private gamemodeConfig.MODETPYE _modetpye = gamemodeConfig.MODETPYE.TIMEDMODE1;
		/// <summary>
		/// An enum is written as the varint of its numeric value: TIMELIMITMODE2 goes out as 2, and
		/// TIMEDMODE1 is not written at all, because it equals the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modetpye", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(gamemodeConfig.MODETPYE.TIMEDMODE1)]
		public gamemodeConfig.MODETPYE modetpye
		{
			get { return _modetpye; }
			set { _modetpye = value; }
		}
		/// <summary>
		/// Stored as a bare int with no unit or range enforced here; 0 is the omitted default.
		/// </summary>
		private int _time = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _revive = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"revive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int revive
		{
			get { return _revive; }
			set { _revive = value; }
		}
		private int _exp = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _gold1 = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gold1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int gold1
		{
			get { return _gold1; }
			set { _gold1 = value; }
		}
		/// <summary>
		/// Same appending behaviour as the other read-only lists: each element is its own tag-7
		/// entry, and their order on the wire is kept in the list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _mapid = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(7, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> mapid
		{
			get { return _mapid; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			
		/// <summary>
		/// ProtoEnum Value is the number written to the wire. Renaming a member keeps old data
		/// readable as long as its Value stays fixed, while renumbering a member changes the
		/// meaning of already stored numbers.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"MODETPYE")]
		public enum MODETPYE
		{
				
			[global::ProtoBuf.ProtoEnum(Name=@"TIMEDMODE1", Value=1)]
			TIMEDMODE1 = 1,
					
			[global::ProtoBuf.ProtoEnum(Name=@"TIMELIMITMODE2", Value=2)]
			TIMELIMITMODE2 = 2
		}
		
	}
	
	/// <summary>
	/// Twelve int fields on contiguous tags 1 to 12. Since each one defaults to zero and zeros are
	/// omitted, an instance with every field at zero serializes to an empty message.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"gamesettlementConfig")]
	[global::System.Serializable]
	public class gamesettlementConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _guaranteed = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guaranteed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int guaranteed
		{
			get { return _guaranteed; }
			set { _guaranteed = value; }
		}
		private int _top1 = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"top1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int top1
		{
			get { return _top1; }
			set { _top1 = value; }
		}
		private int _top5 = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"top5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int top5
		{
			get { return _top5; }
			set { _top5 = value; }
		}
		private int _top10 = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"top10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int top10
		{
			get { return _top10; }
			set { _top10 = value; }
		}
		private int _top20 = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"top20", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int top20
		{
			get { return _top20; }
			set { _top20 = value; }
		}
		private int _topmvp = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"topmvp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int topmvp
		{
			get { return _topmvp; }
			set { _topmvp = value; }
		}
		private int _topbygod = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"topbygod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int topbygod
		{
			get { return _topbygod; }
			set { _topbygod = value; }
		}
		private int _topkiller = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"topkiller", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int topkiller
		{
			get { return _topkiller; }
			set { _topkiller = value; }
		}
		private int _topbig = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"topbig", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int topbig
		{
			get { return _topbig; }
			set { _topbig = value; }
		}
		private int _topdeath = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"topdeath", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int topdeath
		{
			get { return _topdeath; }
			set { _topdeath = value; }
		}
		/// <summary>
		/// Tags 1 to 15 fit in a one-byte field key, so every key in this message costs a single
		/// byte; a thirteenth field at tag 13 would still fit.
		/// </summary>
		private int _golddailylimit = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"golddailylimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int golddailylimit
		{
			get { return _golddailylimit; }
			set { _golddailylimit = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A message pairing an id and an order value with a string and a repeated int list.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"headiconConfig")]
	[global::System.Serializable]
	public class headiconConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _order = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int order
		{
			get { return _order; }
			set { _order = value; }
		}
		/// <summary>
		/// Starts as string.Empty, matching the "" DefaultValue, so an absent tag 3 reads back as
		/// empty rather than null, and an empty string is not written.
		/// </summary>
		private string _headpic = string.Empty;
		/// <summary>
		/// DataFormat.Default for a string means a length-prefixed UTF-8 payload: a 4-character
		/// ASCII value costs one key byte, one length byte and four data bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headpic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string headpic
		{
			get { return _headpic; }
			set { _headpic = value; }
		}
		/// <summary>
		/// Repeated ints appended on read, one tag-4 entry per element. A list with no elements
		/// adds nothing to the output.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _unlocktype = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name=@"unlocktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> unlocktype
		{
			get { return _unlocktype; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Mixes int and float fields. Tags run 1 to 8 and then jump to 10, so incoming data carrying
	/// tag 9 matches no property and is kept in the extension storage instead.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"herogrowupConfig")]
	[global::System.Serializable]
	public class herogrowupConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _score = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _effectid = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"effectid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int effectid
		{
			get { return _effectid; }
			set { _effectid = value; }
		}
		/// <summary>
		/// FixedSize for a float is the 32-bit fixed encoding, so whenever the value is written it
		/// takes four payload bytes regardless of magnitude; 0.0f equals the default and is
		/// skipped.
		/// </summary>
		private float _scale = default(float);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"scale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float scale
		{
			get { return _scale; }
			set { _scale = value; }
		}
		private float _killrange = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"killrange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float killrange
		{
			get { return _killrange; }
			set { _killrange = value; }
		}
		/// <summary>
		/// The only int in this message besides id and score and effectid; it is varint-encoded,
		/// unlike the float neighbours around it.
		/// </summary>
		private int _atkgrowup = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"atkgrowup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int atkgrowup
		{
			get { return _atkgrowup; }
			set { _atkgrowup = value; }
		}
		private float _movespeed = default(float);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"movespeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float movespeed
		{
			get { return _movespeed; }
			set { _movespeed = value; }
		}
		private float _camerascale = default(float);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"camerascale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float camerascale
		{
			get { return _camerascale; }
			set { _camerascale = value; }
		}
		/// <summary>
		/// Declared at tag 10, not 9. A member added later has to avoid tags 1 to 8 and 10, or it
		/// would collide with an existing field.
		/// </summary>
		private float _playergrowfactor = default(float);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"playergrowfactor", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float playergrowfactor
		{
			get { return _playergrowfactor; }
			set { _playergrowfactor = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A message of an id, a nested enum, two strings and two further ints.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"itemConfig")]
	[global::System.Serializable]
	public class itemConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The default is ADVANCEDGOLD2, not the lowest member. So BASEGOLD1 is written explicitly
		/// while ADVANCEDGOLD2 is omitted, and a message with no tag 2 reads back as ADVANCEDGOLD2.
		/// </summary>
		private itemConfig.ITEMTPYE _itemtpye = itemConfig.ITEMTPYE.ADVANCEDGOLD2;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemtpye", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(itemConfig.ITEMTPYE.ADVANCEDGOLD2)]
		public itemConfig.ITEMTPYE itemtpye
		{
			get { return _itemtpye; }
			set { _itemtpye = value; }
		}
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _icon = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private int _property = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"property", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int property
		{
			get { return _property; }
			set { _property = value; }
		}
		/// <summary>
		/// This is a plain int at tag 6, separate from the enum at tag 2. It accepts any integer,
		/// with no check against ITEMTPYE members.
		/// </summary>
		private int _tpye = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tpye", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int tpye
		{
			get { return _tpye; }
			set { _tpye = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			
		/// <summary>
		/// Seven members, numbered 1 to 7 with no gaps and no zero member; the wire value of each
		/// is its Value attribute.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"ITEMTPYE")]
		public enum ITEMTPYE
		{
				
			[global::ProtoBuf.ProtoEnum(Name=@"BASEGOLD1", Value=1)]
			BASEGOLD1 = 1,
					
			[global::ProtoBuf.ProtoEnum(Name=@"ADVANCEDGOLD2", Value=2)]
			ADVANCEDGOLD2 = 2,
					
			[global::ProtoBuf.ProtoEnum(Name=@"FEEGOLD3", Value=3)]
			FEEGOLD3 = 3,
					
			[global::ProtoBuf.ProtoEnum(Name=@"SKIN4", Value=4)]
			SKIN4 = 4,
					
			[global::ProtoBuf.ProtoEnum(Name=@"PARTS5", Value=5)]
			PARTS5 = 5,
					
			[global::ProtoBuf.ProtoEnum(Name=@"TOOL6", Value=6)]
			TOOL6 = 6,
					
			[global::ProtoBuf.ProtoEnum(Name=@"HEAD7", Value=7)]
			HEAD7 = 7
		}
		
	}
	
	/// <summary>
	/// The smallest message here: an id and one string, each omitted when it holds its default (0
	/// or empty).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"killmessageConfig")]
	[global::System.Serializable]
	public class killmessageConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _test = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"test", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string test
		{
			get { return _test; }
			set { _test = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Nineteen fields on contiguous tags 1 to 19, mixing strings, floats, ints and a nested enum.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"npcConfig")]
	[global::System.Serializable]
	public class npcConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _icon = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		private string _model = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string model
		{
			get { return _model; }
			set { _model = value; }
		}
		private float _speed = default(float);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float speed
		{
			get { return _speed; }
			set { _speed = value; }
		}
		/// <summary>
		/// The initializer and the DefaultValue both name NPCGROUP1, so an NPC in group 1 sends no
		/// tag 6, and a missing tag reads back as group 1.
		/// </summary>
		private npcConfig.NPCGROUP _group = npcConfig.NPCGROUP.NPCGROUP1;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(npcConfig.NPCGROUP.NPCGROUP1)]
		public npcConfig.NPCGROUP group
		{
			get { return _group; }
			set { _group = value; }
		}
		private int _npcsoundgroup = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"npcsoundgroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int npcsoundgroup
		{
			get { return _npcsoundgroup; }
			set { _npcsoundgroup = value; }
		}
		private int _transformid = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"transformid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int transformid
		{
			get { return _transformid; }
			set { _transformid = value; }
		}
		private int _hp = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private int _atk = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int atk
		{
			get { return _atk; }
			set { _atk = value; }
		}
		private int _airandom = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"airandom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int airandom
		{
			get { return _airandom; }
			set { _airandom = value; }
		}
		private float _pointsaddition = default(float);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pointsaddition", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float pointsaddition
		{
			get { return _pointsaddition; }
			set { _pointsaddition = value; }
		}
		private int _initialrage = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"initialrage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int initialrage
		{
			get { return _initialrage; }
			set { _initialrage = value; }
		}
		private int _rageaddition = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rageaddition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rageaddition
		{
			get { return _rageaddition; }
			set { _rageaddition = value; }
		}
		private float _popcornrate = default(float);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"popcornrate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float popcornrate
		{
			get { return _popcornrate; }
			set { _popcornrate = value; }
		}
		/// <summary>
		/// From tag 16 on, the field key needs two bytes instead of one, so tags 16 to 19 each cost
		/// one extra byte per written value.
		/// </summary>
		private float _popcornprotect = default(float);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"popcornprotect", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float popcornprotect
		{
			get { return _popcornprotect; }
			set { _popcornprotect = value; }
		}
		private float _rob = default(float);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"rob", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float rob
		{
			get { return _rob; }
			set { _rob = value; }
		}
		/// <summary>
		/// The same member name appears at tag 5 in herogrowupConfig. Tags are scoped to their
		/// message, so the two do not clash, but bytes from one message type cannot be read as the
		/// other and land in this field.
		/// </summary>
		private float _killrange = default(float);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"killrange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValueAttribute(default(float))]
		public float killrange
		{
			get { return _killrange; }
			set { _killrange = value; }
		}
		/// <summary>
		/// The last declared tag in this message; any new member needs a number above 19 or an
		/// unused one below it.
		/// </summary>
		private int _deadrage = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"deadrage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int deadrage
		{
			get { return _deadrage; }
			set { _deadrage = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			
		/// <summary>
		/// Three members, 1 to 3. A stored group number is meaningful only against these Value
		/// attributes.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"NPCGROUP")]
		public enum NPCGROUP
		{
				
			[global::ProtoBuf.ProtoEnum(Name=@"NPCGROUP1", Value=1)]
			NPCGROUP1 = 1,
					
			[global::ProtoBuf.ProtoEnum(Name=@"NPCGROUP2", Value=2)]
			NPCGROUP2 = 2,
					
			[global::ProtoBuf.ProtoEnum(Name=@"NPCGROUP3", Value=3)]
			NPCGROUP3 = 3
		}
		
	}
	
	/// <summary>
	/// An id and four strings, all length-prefixed UTF-8 on the wire and all defaulting to empty.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"randomnameConfig")]
	[global::System.Serializable]
	public class randomnameConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// An empty name is omitted on write and read back as empty, so an absent field and an
		/// explicitly empty one look the same after a round trip.
		/// </summary>
		private string _firstname = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"firstname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string firstname
		{
			get { return _firstname; }
			set { _firstname = value; }
		}
		private string _secondname = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"secondname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string secondname
		{
			get { return _secondname; }
			set { _secondname = value; }
		}
		private string _ainame = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ainame", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string ainame
		{
			get { return _ainame; }
			set { _ainame = value; }
		}
		private string _shield = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"shield", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string shield
		{
			get { return _shield; }
			set { _shield = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A message holding a repeated string list between its scalar fields; the field position in
	/// the class does not affect the bytes, only the tag does.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"rankinglistConfig")]
	[global::System.Serializable]
	public class rankinglistConfig : global::ProtoBuf.IExtensible
	{

		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _title = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		/// <summary>
		/// Each string in tip becomes its own tag-3 entry, and list order is kept in the bytes.
		/// Merging into an existing instance appends to the strings already present.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _tip = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(3, Name=@"tip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> tip
		{
			get { return _tip; }
		}
		/// <summary>
		/// Declared after the list but carried by tag 4, so reordering members in the class changes
		/// nothing on the wire.
		/// </summary>
		private int _order = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int order
		{
			get { return _order; }
			set { _order = value; }
		}
		/// <summary>
		/// A plain int, with no flag or range check enforced here; zero is the omitted default, so
		/// a record whose show is 0 carries no tag 5.
		/// </summary>
		private int _show = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int show
		{
			get { return _show; }
			set { _show = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
