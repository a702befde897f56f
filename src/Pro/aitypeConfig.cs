/*
 * Describes a protobuf message of sixteen optional varint ints: an id, a type, a minrate/maxrate
 * pair, five aiidN/airateN pairs, and rise and decline. Each member declares a zero default, so
 * zeros are left off the wire and absent tags read back as zero. The numbered pairs are separate
 * scalar fields rather than a repeated list. A consumer must read aiid1 through aiid5 by name, and
 * another pair would need new tags. Unmapped wire data is buffered in the extension object and
 * re-emitted.
 */
using System;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="aitypeConfig")]
    public class aitypeConfig : IExtensible
    {

        /// <summary>
        /// In this class ProtoMember sometimes comes before DefaultValue and sometimes after. The
        /// order has no effect; only the tag number and data format shape the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        [ProtoMember(2, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        private int _type;

        /// <summary>
        /// minrate and maxrate are independent fields, and their setters store values unchecked. A
        /// maxrate below minrate therefore survives serialization unchanged.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="minrate", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minrate
        {
            get { return this._minrate; }
            set { this._minrate = value; }
        }
        private int _minrate;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name="maxrate", DataFormat = DataFormat.TwosComplement)]
        public int maxrate
        {
            get { return this._maxrate; }
            set { this._maxrate = value; }
        }
        private int _maxrate;

        /// <summary>
        /// Pair 1 uses tags 5 and 6, and each later pair adds 2, so pair 5 sits at tags 13 and 14.
        /// An aiid left at 0 writes nothing, and a reader cannot tell it apart from one that was
        /// never set.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name="aiid1", DataFormat = DataFormat.TwosComplement)]
        public int aiid1
        {
            get { return this._aiid1; }
            set { this._aiid1 = value; }
        }
        private int _aiid1;

        [ProtoMember(6, IsRequired = false, Name="airate1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int airate1
        {
            get { return this._airate1; }
            set { this._airate1 = value; }
        }
        private int _airate1;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name="aiid2", DataFormat = DataFormat.TwosComplement)]
        public int aiid2
        {
            get { return this._aiid2; }
            set { this._aiid2 = value; }
        }
        private int _aiid2;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name="airate2", DataFormat = DataFormat.TwosComplement)]
        public int airate2
        {
            get { return this._airate2; }
            set { this._airate2 = value; }
        }
        private int _airate2;

        [ProtoMember(9, IsRequired = false, Name="aiid3", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int aiid3
        {
            get { return this._aiid3; }
            set { this._aiid3 = value; }
        }
        private int _aiid3;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name="airate3", DataFormat = DataFormat.TwosComplement)]
        public int airate3
        {
            get { return this._airate3; }
            set { this._airate3 = value; }
        }
        private int _airate3;

        [ProtoMember(11, IsRequired = false, Name="aiid4", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int aiid4
        {
            get { return this._aiid4; }
            set { this._aiid4 = value; }
        }
        private int _aiid4;

        [ProtoMember(12, IsRequired = false, Name="airate4", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int airate4
        {
            get { return this._airate4; }
            set { this._airate4 = value; }
        }
        private int _airate4;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name="aiid5", DataFormat = DataFormat.TwosComplement)]
        public int aiid5
        {
            get { return this._aiid5; }
            set { this._aiid5 = value; }
        }
        private int _aiid5;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name="airate5", DataFormat = DataFormat.TwosComplement)]
        public int airate5
        {
            get { return this._airate5; }
            set { this._airate5 = value; }
        }
        private int _airate5;

        /// <summary>
        /// rise and decline take tags 15 and 16. Tag 16 is the first in this message whose key
        /// needs two bytes, since 16 &lt;&lt; 3 = 128.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name="rise", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rise
        {
            get { return this._rise; }
            set { this._rise = value; }
        }
        private int _rise;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(16, IsRequired = false, Name="decline", DataFormat = DataFormat.TwosComplement)]
        public int decline
        {
            get { return this._decline; }
            set { this._decline = value; }
        }
        private int _decline;

        /// <summary>
        /// Stays null until protobuf-net first needs to buffer a tag this class does not map.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Passes the field by ref so that extension storage created here stays attached to this
        /// instance for later serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
