/*
 * Declares the protobuf-net contracts that the config bytes decode into: GameConfig is the root
 * message, holding a version string and one repeated field per table, and each row class below
 * maps one table's columns to numbered fields. The deserializer appends rows into the getter-only
 * lists in place and sets the scalar properties, so these types carry no logic of their own. Field
 * numbers, not property names, identify data on the wire, so they must stay fixed for existing
 * files to decode. Every class implements IExtensible, so fields this contract does not declare
 * are stored in an extension object instead of being dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Pro
{
    /// <summary>
    /// The whole config file (Bytes/Bytes/AllConfigs.bytes): its version and one row list per
    /// table, in the order AllConfigs fills them.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="GameConfig")]
    public class GameConfig : IExtensible
    {
        /// <summary>
        /// IsRequired = false together with DefaultValue("") lets protobuf-net leave an empty
        /// version out when writing; reading a file without field 1 keeps the initial value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="version", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string version
        {
            get { return this._version; }
            set { this._version = value; }
        }
        /// <summary>
        /// Starts as "" to match the declared default, so a missing field and an explicitly empty
        /// one look the same to callers and the property is never null after construction.
        /// </summary>
        private string _version = "";

        /// <summary>
        /// Repeated field with no setter: the serializer appends each decoded row to the list the
        /// getter returns, so that list has to exist before decoding begins, which the field
        /// initialiser guarantees.
        /// </summary>
        [ProtoMember(2, Name="aiparameter", DataFormat = DataFormat.Default)]
        public List<aiparameterConfig> aiparameter
        {
            get { return this._aiparameter; }
        }
        /// <summary>
        /// Created with the object and never replaced, so it is never null; a table with no rows in
        /// the file simply leaves it empty.
        /// </summary>
        private readonly List<aiparameterConfig> _aiparameter = new List<aiparameterConfig>();

        /// <summary>
        /// Tags rise by one per table, from 2 to 29, in alphabetical order of the table names;
        /// giving a used tag to another table would make existing files decode rows into the wrong
        /// type.
        /// </summary>
        [ProtoMember(3, Name="aitype", DataFormat = DataFormat.Default)]
        public List<aitypeConfig> aitype
        {
            get { return this._aitype; }
        }
        private readonly List<aitypeConfig> _aitype = new List<aitypeConfig>();

        [ProtoMember(4, Name="battlecapter", DataFormat = DataFormat.Default)]
        public List<battlecapterConfig> battlecapter
        {
            get { return this._battlecapter; }
        }
        private readonly List<battlecapterConfig> _battlecapter = new List<battlecapterConfig>();

        [ProtoMember(5, Name="boomscore", DataFormat = DataFormat.Default)]
        public List<boomscoreConfig> boomscore
        {
            get { return this._boomscore; }
        }
        private readonly List<boomscoreConfig> _boomscore = new List<boomscoreConfig>();

        [ProtoMember(6, Name="effect", DataFormat = DataFormat.Default)]
        public List<effectConfig> effect
        {
            get { return this._effect; }
        }
        private readonly List<effectConfig> _effect = new List<effectConfig>();

        [ProtoMember(7, Name="energy", DataFormat = DataFormat.Default)]
        public List<energyConfig> energy
        {
            get { return this._energy; }
        }
        private readonly List<energyConfig> _energy = new List<energyConfig>();

        [ProtoMember(8, Name="exp", DataFormat = DataFormat.Default)]
        public List<expConfig> exp
        {
            get { return this._exp; }
        }
        private readonly List<expConfig> _exp = new List<expConfig>();

        [ProtoMember(9, Name="gamemode", DataFormat = DataFormat.Default)]
        public List<gamemodeConfig> gamemode
        {
            get { return this._gamemode; }
        }
        private readonly List<gamemodeConfig> _gamemode = new List<gamemodeConfig>();

        [ProtoMember(10, Name="gamesettlement", DataFormat = DataFormat.Default)]
        public List<gamesettlementConfig> gamesettlement
        {
            get { return this._gamesettlement; }
        }
        private readonly List<gamesettlementConfig> _gamesettlement = new List<gamesettlementConfig>();

        [ProtoMember(11, Name="headicon", DataFormat = DataFormat.Default)]
        public List<headiconConfig> headicon
        {
            get { return this._headicon; }
        }
        private readonly List<headiconConfig> _headicon = new List<headiconConfig>();

        [ProtoMember(12, Name="herogrowup", DataFormat = DataFormat.Default)]
        public List<herogrowupConfig> herogrowup
        {
            get { return this._herogrowup; }
        }
        private readonly List<herogrowupConfig> _herogrowup = new List<herogrowupConfig>();

        [ProtoMember(13, Name="item", DataFormat = DataFormat.Default)]
        public List<itemConfig> item
        {
            get { return this._item; }
        }
        private readonly List<itemConfig> _item = new List<itemConfig>();

        [ProtoMember(14, Name="killmessage", DataFormat = DataFormat.Default)]
        public List<killmessageConfig> killmessage
        {
            get { return this._killmessage; }
        }
        private readonly List<killmessageConfig> _killmessage = new List<killmessageConfig>();

        [ProtoMember(15, Name="landingaddup", DataFormat = DataFormat.Default)]
        public List<landingaddupConfig> landingaddup
        {
            get { return this._landingaddup; }
        }
        private readonly List<landingaddupConfig> _landingaddup = new List<landingaddupConfig>();

        [ProtoMember(16, Name="npc", DataFormat = DataFormat.Default)]
        public List<npcConfig> npc
        {
            get { return this._npc; }
        }
        private readonly List<npcConfig> _npc = new List<npcConfig>();

        [ProtoMember(17, Name="randomname", DataFormat = DataFormat.Default)]
        public List<randomnameConfig> randomname
        {
            get { return this._randomname; }
        }
        private readonly List<randomnameConfig> _randomname = new List<randomnameConfig>();

        [ProtoMember(18, Name="rankinglist", DataFormat = DataFormat.Default)]
        public List<rankinglistConfig> rankinglist
        {
            get { return this._rankinglist; }
        }
        private readonly List<rankinglistConfig> _rankinglist = new List<rankinglistConfig>();

        /// <summary>
        /// Field 19 holds the bean refresh schemes decoded as refreshConfig below; field 20 holds
        /// the pre-battle loads decoded as refreshinitialConfig.
        /// </summary>
        [ProtoMember(19, Name="refresh", DataFormat = DataFormat.Default)]
        public List<refreshConfig> refresh
        {
            get { return this._refresh; }
        }
        private readonly List<refreshConfig> _refresh = new List<refreshConfig>();

        [ProtoMember(20, Name="refreshinitial", DataFormat = DataFormat.Default)]
        public List<refreshinitialConfig> refreshinitial
        {
            get { return this._refreshinitial; }
        }
        private readonly List<refreshinitialConfig> _refreshinitial = new List<refreshinitialConfig>();

        [ProtoMember(21, Name="sharelist", DataFormat = DataFormat.Default)]
        public List<sharelistConfig> sharelist
        {
            get { return this._sharelist; }
        }
        private readonly List<sharelistConfig> _sharelist = new List<sharelistConfig>();

        [ProtoMember(22, Name="sharelreward", DataFormat = DataFormat.Default)]
        public List<sharelrewardConfig> sharelreward
        {
            get { return this._sharelreward; }
        }
        private readonly List<sharelrewardConfig> _sharelreward = new List<sharelrewardConfig>();

        [ProtoMember(23, Name="signin", DataFormat = DataFormat.Default)]
        public List<signinConfig> signin
        {
            get { return this._signin; }
        }
        private readonly List<signinConfig> _signin = new List<signinConfig>();

        [ProtoMember(24, Name="signinaddup", DataFormat = DataFormat.Default)]
        public List<signinaddupConfig> signinaddup
        {
            get { return this._signinaddup; }
        }
        private readonly List<signinaddupConfig> _signinaddup = new List<signinaddupConfig>();

        [ProtoMember(25, Name="skill", DataFormat = DataFormat.Default)]
        public List<skillConfig> skill
        {
            get { return this._skill; }
        }
        private readonly List<skillConfig> _skill = new List<skillConfig>();

        [ProtoMember(26, Name="skincompound", DataFormat = DataFormat.Default)]
        public List<skincompoundConfig> skincompound
        {
            get { return this._skincompound; }
        }
        private readonly List<skincompoundConfig> _skincompound = new List<skincompoundConfig>();

        [ProtoMember(27, Name="skinshop", DataFormat = DataFormat.Default)]
        public List<skinshopConfig> skinshop
        {
            get { return this._skinshop; }
        }
        private readonly List<skinshopConfig> _skinshop = new List<skinshopConfig>();

        [ProtoMember(28, Name="sound", DataFormat = DataFormat.Default)]
        public List<soundConfig> sound
        {
            get { return this._sound; }
        }
        private readonly List<soundConfig> _sound = new List<soundConfig>();

        /// <summary>
        /// Field 29, the bean table, is the highest tag in use, so a new table can take 30 or above
        /// without clashing with any existing one.
        /// </summary>
        [ProtoMember(29, Name="widget", DataFormat = DataFormat.Default)]
        public List<widgetConfig> widget
        {
            get { return this._widget; }
        }
        private readonly List<widgetConfig> _widget = new List<widgetConfig>();

        /// <summary>
        /// Holds fields found in the data that no ProtoMember here declares; it stays null until
        /// something asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible;
        /// Extensible.GetExtensionObject creates the store through the ref when asked and otherwise
        /// returns what is already there.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A bean refresh scheme: bean ids with the count of each, the cool-down in seconds and the radius in cells around the hero.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="refreshConfig")]
    public class refreshConfig : IExtensible
    {
        /// <summary>
        /// Row key; TwosComplement is the ordinary varint encoding, so small positive ids take one
        /// or two bytes while a negative id would take ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Decoded in file order, one entry per value written for field 2; that order is what lets
        /// the probability list pair with it by index.
        /// </summary>
        [ProtoMember(2, Name="beanid", DataFormat = DataFormat.TwosComplement)]
        public List<int> beanid
        {
            get { return this._beanid; }
        }
        private readonly List<int> _beanid = new List<int>();

        /// <summary>
        /// Entry i goes with beanid entry i, so the two lists are expected to have the same length
        /// for every row.
        /// </summary>
        [ProtoMember(3, Name="probability", DataFormat = DataFormat.TwosComplement)]
        public List<int> probability
        {
            get { return this._probability; }
        }
        private readonly List<int> _probability = new List<int>();

        /// <summary>
        /// Whole seconds; 0 is both the default and what an absent field reads as.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="colddown", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int colddown
        {
            get { return this._colddown; }
            set { this._colddown = value; }
        }
        private int _colddown;

        /// <summary>
        /// Whole cells around the hero; an absent field reads as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name="radius", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int radius
        {
            get { return this._radius; }
            set { this._radius = value; }
        }
        private int _radius;

        /// <summary>
        /// Unknown-field store, used in the same way as the one in GameConfig.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// What is loaded before a battle: row 1 widget ids, row 2 npc ids, row 3 effect ids, each with its quantity.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="refreshinitialConfig")]
    public class refreshinitialConfig : IExtensible
    {
        /// <summary>
        /// Selects how beanid is read: 1 means widget ids, 2 npc ids and 3 effect ids, so the same
        /// column holds keys into three different tables depending on this value.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Keeps the name beanid even in rows where the ids are npc or effect ids; only id says
        /// which table to look them up in.
        /// </summary>
        [ProtoMember(2, Name="beanid", DataFormat = DataFormat.TwosComplement)]
        public List<int> beanid
        {
            get { return this._beanid; }
        }
        private readonly List<int> _beanid = new List<int>();

        /// <summary>
        /// Pairs by index with beanid: quantity[i] is how many of beanid[i] are loaded.
        /// </summary>
        [ProtoMember(3, Name="quantity", DataFormat = DataFormat.TwosComplement)]
        public List<int> quantity
        {
            get { return this._quantity; }
        }
        private readonly List<int> _quantity = new List<int>();

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A share target; sharetype 2 rows give the link the share picture carries.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="sharelistConfig")]
    public class sharelistConfig : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Only rows with sharetype 2 give sharelink a meaning; rows of other types can leave it at
        /// its default.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="sharetype", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sharetype
        {
            get { return this._sharetype; }
            set { this._sharetype = value; }
        }
        private int _sharetype;

        /// <summary>
        /// Absent in the file means "", never null, because of the initial value on the backing
        /// field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="sharelink", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string sharelink
        {
            get { return this._sharelink; }
            set { this._sharelink = value; }
        }
        private string _sharelink = "";

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A share reward.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="sharelrewardConfig")]
    public class sharelrewardConfig : IExtensible
    {
        /// <summary>
        /// Only the key is declared; any other columns present in the data for this message end up
        /// in the extension object.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A daily sign-in reward.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="signinConfig")]
    public class signinConfig : IExtensible
    {
        /// <summary>
        /// Same shape as the share reward: only the key is mapped, and anything else written for
        /// the row is kept in the extension store.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A cumulative sign-in reward.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="signinaddupConfig")]
    public class signinaddupConfig : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A skill: its kind, effect time (abidance), trigger interval and cool-down in seconds, and the values of its change (a speed factor, or for SPECIALCHANGE2 the npc id to turn into).
    /// </summary>
    [Serializable]
    [ProtoContract(Name="skillConfig")]
    public class skillConfig : IExtensible
    {
        /// <summary>
        /// Key that widgetConfig.skillid points at when a bean grants a skill.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Defaults to COMMONCHANGE1 rather than 0 because SKILLTYPE has no zero member; the
        /// initialiser and DefaultValue agree, so an absent field decodes as COMMONCHANGE1 and that
        /// value is omitted when writing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="skilltype", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(SKILLTYPE.COMMONCHANGE1)]
        public SKILLTYPE skilltype
        {
            get { return this._skilltype; }
            set { this._skilltype = value; }
        }
        private SKILLTYPE _skilltype = SKILLTYPE.COMMONCHANGE1;

        /// <summary>
        /// Floats use FixedSize, the standard four-byte encoding, so every present float field
        /// costs four bytes plus its tag whatever its value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="abidance", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float abidance
        {
            get { return this._abidance; }
            set { this._abidance = value; }
        }
        private float _abidance;

        /// <summary>
        /// Like abidance and cooldown this is a float in seconds, so fractional values such as 0.5
        /// are allowed.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="trigger", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float trigger
        {
            get { return this._trigger; }
            set { this._trigger = value; }
        }
        private float _trigger;

        [ProtoMember(5, IsRequired = false, Name="cooldown", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float cooldown
        {
            get { return this._cooldown; }
            set { this._cooldown = value; }
        }
        private float _cooldown;

        /// <summary>
        /// For SPECIALCHANGE2 this float holds an npc id; floats represent every whole number up to
        /// 16777216 exactly, so casting such an id back to int is lossless below that.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name="specialchangemodel", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float specialchangemodel
        {
            get { return this._specialchangemodel; }
            set { this._specialchangemodel = value; }
        }
        private float _specialchangemodel;

        /// <summary>
        /// Second change value, encoded like the first; it reads as 0 when the column is absent.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name="specialchangemodel2", DataFormat = DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float specialchangemodel2
        {
            get { return this._specialchangemodel2; }
            set { this._specialchangemodel2 = value; }
        }
        private float _specialchangemodel2;

        /// <summary>
        /// Wire numbers equal the C# values, 1 to 3; default(SKILLTYPE) is 0, which names no
        /// member, so an uninitialised SKILLTYPE variable holds a value outside these three.
        /// </summary>
        [ProtoContract(Name="SKILLTYPE")]
        public enum SKILLTYPE
        {
            [ProtoEnum(Name="COMMONCHANGE1", Value=1)]
            COMMONCHANGE1 = 1,
            [ProtoEnum(Name="SPECIALCHANGE2", Value=2)]
            SPECIALCHANGE2 = 2,
            [ProtoEnum(Name="BOOM", Value=3)]
            BOOM = 3
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A skin recipe.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="skincompoundConfig")]
    public class skincompoundConfig : IExtensible
    {
        /// <summary>
        /// Key only; whatever else the recipe rows carry in the data survives in the extension
        /// store rather than on properties.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A skin in the shop.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="skinshopConfig")]
    public class skinshopConfig : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A sound: name is a clip under AudioPrefab/, file a full asset path.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="soundConfig")]
    public class soundConfig : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Both strings start as "", so a row may fill only one of name and file and the other
        /// reads as empty rather than null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private string _name = "";

        [ProtoMember(3, IsRequired = false, Name="file", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string file
        {
            get { return this._file; }
            set { this._file = value; }
        }
        private string _file = "";

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A bean (widget): its model, the score it gives, the skill it grants (0 for a plain bean) and the energy it gives.
    /// </summary>
    [Serializable]
    [ProtoContract(Name="widgetConfig")]
    public class widgetConfig : IExtensible
    {
        /// <summary>
        /// Bean key; refreshConfig.beanid and row 1 of refreshinitialConfig hold values of this
        /// key.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Model name as text; "" when the column is absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="model", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string model
        {
            get { return this._model; }
            set { this._model = value; }
        }
        private string _model = "";

        /// <summary>
        /// Inside the setter below, value is the implicit setter parameter, not this property, so
        /// the assignment stores the incoming score in _value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="value", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        private int _value;

        /// <summary>
        /// 0 marks a plain bean and is also the default, so plain bean rows are written without
        /// field 4 at all.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="skillid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillid
        {
            get { return this._skillid; }
            set { this._skillid = value; }
        }
        private int _skillid;

        /// <summary>
        /// Energy granted on pickup; an absent field reads as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name="energy", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int energy
        {
            get { return this._energy; }
            set { this._energy = value; }
        }
        private int _energy;

        /// <summary>
        /// Unknown-field store for bean rows, created only when first requested.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
