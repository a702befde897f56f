/*
 * Declares a protobuf message of eleven optional varint ints: an id, a minscore/maxscore pair,
 * three createwidgetidN/createwidgetcountN pairs, and a remainderwidgetvalue/remainderwidgetid
 * pair. Every member defaults to zero, so only nonzero values are written and missing tags read
 * back as zero. The numbered pairs are separate scalars at consecutive tags, not a list. Nothing
 * here enforces an order between minscore and maxscore. Unmapped tags are kept in the extension
 * object.
 */
using System;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="boomscoreConfig")]
    public class boomscoreConfig : IExtensible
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
        /// minscore and maxscore are stored exactly as set. A range check on them, if any, happens
        /// wherever they are compared.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name="minscore", DataFormat = DataFormat.TwosComplement)]
        public int minscore
        {
            get { return this._minscore; }
            set { this._minscore = value; }
        }
        private int _minscore;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name="maxscore", DataFormat = DataFormat.TwosComplement)]
        public int maxscore
        {
            get { return this._maxscore; }
            set { this._maxscore = value; }
        }
        private int _maxscore;

        /// <summary>
        /// Pair N uses tags 2N+2 and 2N+3, so pair 1 sits at tags 4 and 5 and pair 3 at 8 and 9. A
        /// count left at 0 is not written and reads back as 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="createwidgetid1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int createwidgetid1
        {
            get { return this._createwidgetid1; }
            set { this._createwidgetid1 = value; }
        }
        private int _createwidgetid1;

        [ProtoMember(5, IsRequired = false, Name="createwidgetcount1", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int createwidgetcount1
        {
            get { return this._createwidgetcount1; }
            set { this._createwidgetcount1 = value; }
        }
        private int _createwidgetcount1;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name="createwidgetid2", DataFormat = DataFormat.TwosComplement)]
        public int createwidgetid2
        {
            get { return this._createwidgetid2; }
            set { this._createwidgetid2 = value; }
        }
        private int _createwidgetid2;

        [ProtoMember(7, IsRequired = false, Name="createwidgetcount2", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int createwidgetcount2
        {
            get { return this._createwidgetcount2; }
            set { this._createwidgetcount2 = value; }
        }
        private int _createwidgetcount2;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name="createwidgetid3", DataFormat = DataFormat.TwosComplement)]
        public int createwidgetid3
        {
            get { return this._createwidgetid3; }
            set { this._createwidgetid3 = value; }
        }
        private int _createwidgetid3;

        [ProtoMember(9, IsRequired = false, Name="createwidgetcount3", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int createwidgetcount3
        {
            get { return this._createwidgetcount3; }
            set { this._createwidgetcount3 = value; }
        }
        private int _createwidgetcount3;

        /// <summary>
        /// In the remainder pair the value comes first, at tag 10, and the id second, at tag 11.
        /// This is the reverse of the createwidget pairs, where the id leads.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(10, IsRequired = false, Name="remainderwidgetvalue", DataFormat = DataFormat.TwosComplement)]
        public int remainderwidgetvalue
        {
            get { return this._remainderwidgetvalue; }
            set { this._remainderwidgetvalue = value; }
        }
        private int _remainderwidgetvalue;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name="remainderwidgetid", DataFormat = DataFormat.TwosComplement)]
        public int remainderwidgetid
        {
            get { return this._remainderwidgetid; }
            set { this._remainderwidgetid = value; }
        }
        private int _remainderwidgetid;

        /// <summary>
        /// Buffers wire data under tags this class does not map, so it is written back unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
