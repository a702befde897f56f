/*
 * Models a protobuf message of twelve optional varint ints plus one repeated int list,
 * refreshtype, at tag 12. The scalars declare zero defaults, so zeros are omitted and absent tags
 * read back as zero. The list is read-only and preallocated, so deserialization appends each
 * element through the getter. The list is not packed, which means each element carries its own tag
 * key. Unmapped wire data goes to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="battlecapterConfig")]
    public class battlecapterConfig : IExtensible
    {

        [ProtoMember(1, IsRequired = false, Name="mapid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mapid
        {
            get { return this._mapid; }
            set { this._mapid = value; }
        }
        private int _mapid;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name="rate", DataFormat = DataFormat.TwosComplement)]
        public int rate
        {
            get { return this._rate; }
            set { this._rate = value; }
        }
        private int _rate;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name="robotquantity", DataFormat = DataFormat.TwosComplement)]
        public int robotquantity
        {
            get { return this._robotquantity; }
            set { this._robotquantity = value; }
        }
        private int _robotquantity;

        [ProtoMember(4, IsRequired = false, Name="initialrefresh", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int initialrefresh
        {
            get { return this._initialrefresh; }
            set { this._initialrefresh = value; }
        }
        private int _initialrefresh;

        /// <summary>
        /// minrefreshtime and maxrefreshtime, like the two refreshquantity fields, are stored
        /// unchecked. Any ordering between each min and max comes from the data.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name="minrefreshtime", DataFormat = DataFormat.TwosComplement)]
        public int minrefreshtime
        {
            get { return this._minrefreshtime; }
            set { this._minrefreshtime = value; }
        }
        private int _minrefreshtime;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name="maxrefreshtime", DataFormat = DataFormat.TwosComplement)]
        public int maxrefreshtime
        {
            get { return this._maxrefreshtime; }
            set { this._maxrefreshtime = value; }
        }
        private int _maxrefreshtime;

        [ProtoMember(7, IsRequired = false, Name="minrefreshquantity", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minrefreshquantity
        {
            get { return this._minrefreshquantity; }
            set { this._minrefreshquantity = value; }
        }
        private int _minrefreshquantity;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name="maxrefreshquantity", DataFormat = DataFormat.TwosComplement)]
        public int maxrefreshquantity
        {
            get { return this._maxrefreshquantity; }
            set { this._maxrefreshquantity = value; }
        }
        private int _maxrefreshquantity;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name="revivetimes", DataFormat = DataFormat.TwosComplement)]
        public int revivetimes
        {
            get { return this._revivetimes; }
            set { this._revivetimes = value; }
        }
        private int _revivetimes;

        /// <summary>
        /// cd is a plain int at tag 10, held as given. A negative value is written as a 10-byte
        /// varint.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name="cd", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cd
        {
            get { return this._cd; }
            set { this._cd = value; }
        }
        private int _cd;

        [ProtoMember(11, IsRequired = false, Name="aitype", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int aitype
        {
            get { return this._aitype; }
            set { this._aitype = value; }
        }
        private int _aitype;

        /// <summary>
        /// The list is created once and never replaced, so the property is never null. An empty
        /// list writes nothing, and merging into an existing instance adds to the items it already
        /// holds rather than clearing them.
        /// </summary>
        private readonly List<int> _refreshtype = new List<int>();
        /// <summary>
        /// Encoding is unpacked. The list [1, 2, 300] is written as key 0x60 then 1, key 0x60 then
        /// 2, and key 0x60 then two bytes for 300, seven bytes in all.
        /// </summary>
        [ProtoMember(12, Name="refreshtype", DataFormat=DataFormat.TwosComplement)]
        public List<int> refreshtype
        {
            get { return this._refreshtype; }
        }

        /// <summary>
        /// exp takes tag 13 although it follows the list in source. Its wire identity comes from
        /// the tag, not the declaration order.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name="exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
        private int _exp;

        /// <summary>
        /// Holds unmapped wire data once protobuf-net creates it, so a round trip keeps it.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
