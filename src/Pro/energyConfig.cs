/*
 * Defines a protobuf message of four optional varint ints, id, minscore, maxscore and
 * energyincrement, each defaulting to zero, so zeros are omitted on write and restored as zero on
 * read.
 */
using System;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="energyConfig")]
    public class energyConfig : IExtensible
    {

        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        [ProtoMember(2, IsRequired = false, Name="minscore", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minscore
        {
            get { return this._minscore; }
            set { this._minscore = value; }
        }
        private int _minscore;

        /// <summary>
        /// maxscore is stored independently of minscore, and no check here keeps the pair ordered.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name="maxscore", DataFormat = DataFormat.TwosComplement)]
        public int maxscore
        {
            get { return this._maxscore; }
            set { this._maxscore = value; }
        }
        private int _maxscore;

        /// <summary>
        /// energyincrement accepts any int, including negatives, which are written as 10-byte
        /// varints.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="energyincrement", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int energyincrement
        {
            get { return this._energyincrement; }
            set { this._energyincrement = value; }
        }
        private int _energyincrement;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
