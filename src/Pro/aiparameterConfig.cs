/*
 * Defines a flat protobuf message: an int id and seventeen tuning values, seven of them
 * varint-encoded ints and ten fixed 4-byte floats, at tags 1 through 18. Every member is optional
 * and declares a zero default. protobuf-net therefore writes a field only when it is nonzero, and
 * a reader leaves any absent field at zero. Nothing here validates or links the values; callers
 * read and set them as plain properties after deserialization. Wire data under tags this class
 * does not map is held in the extension object and written back out.
 */
using System;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="aiparameterConfig")]
    public class aiparameterConfig : IExtensible
    {

        /// <summary>
        /// The declared default has to equal the field's starting value, which is 0 for int. A 0 is
        /// then skipped on write, and an absent tag leaves 0 on read, so a round trip is exact. As
        /// a TwosComplement varint, a negative id costs 10 bytes, while 0 to 127 cost 1.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            // Setters store the value as given, with no range or sign check, so any limits on
            // these values come from the data or from whoever reads them.
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// FixedSize writes this float as 4 bytes after its tag whatever its value, so 0.25f takes
        /// 5 bytes in all with the one-byte key. 0f equals the default and is not written.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(2, IsRequired = false, Name="heroposibility", DataFormat = DataFormat.FixedSize)]
        public float heroposibility
        {
            get { return this._heroposibility; }
            set { this._heroposibility = value; }
        }
        private float _heroposibility;

        /// <summary>
        /// Varint cost grows with magnitude, at 7 payload bits per byte: a herorange of 100 takes 1
        /// byte and 1000 takes 2.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name="herorange", DataFormat = DataFormat.TwosComplement)]
        public int herorange
        {
            get { return this._herorange; }
            set { this._herorange = value; }
        }
        private int _herorange;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name="npcposibility", DataFormat = DataFormat.FixedSize)]
        public float npcposibility
        {
            get { return this._npcposibility; }
            set { this._npcposibility = value; }
        }
        private float _npcposibility;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name="npcrange", DataFormat = DataFormat.TwosComplement)]
        public int npcrange
        {
            get { return this._npcrange; }
            set { this._npcrange = value; }
        }
        private int _npcrange;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(6, IsRequired = false, Name="holdposibility", DataFormat = DataFormat.FixedSize)]
        public float holdposibility
        {
            get { return this._holdposibility; }
            set { this._holdposibility = value; }
        }
        private float _holdposibility;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, Name="holdrange", DataFormat = DataFormat.TwosComplement)]
        public int holdrange
        {
            get { return this._holdrange; }
            set { this._holdrange = value; }
        }
        private int _holdrange;

        /// <summary>
        /// m2hrange at tag 8 and m2hduration at tag 9 are separate fields that are encoded
        /// independently; setting one does not touch the other.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name="m2hrange", DataFormat = DataFormat.TwosComplement)]
        public int m2hrange
        {
            get { return this._m2hrange; }
            set { this._m2hrange = value; }
        }
        private int _m2hrange;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(9, IsRequired = false, Name="m2hduration", DataFormat = DataFormat.FixedSize)]
        public float m2hduration
        {
            get { return this._m2hduration; }
            set { this._m2hduration = value; }
        }
        private float _m2hduration;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(10, IsRequired = false, Name="bigbeanposibility", DataFormat = DataFormat.FixedSize)]
        public float bigbeanposibility
        {
            get { return this._bigbeanposibility; }
            set { this._bigbeanposibility = value; }
        }
        private float _bigbeanposibility;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(11, IsRequired = false, Name="bigbeanrange", DataFormat = DataFormat.TwosComplement)]
        public int bigbeanrange
        {
            get { return this._bigbeanrange; }
            set { this._bigbeanrange = value; }
        }
        private int _bigbeanrange;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(12, IsRequired = false, Name="checkposibility", DataFormat = DataFormat.FixedSize)]
        public float checkposibility
        {
            get { return this._checkposibility; }
            set { this._checkposibility = value; }
        }
        private float _checkposibility;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(13, IsRequired = false, Name="checkrange", DataFormat = DataFormat.TwosComplement)]
        public int checkrange
        {
            get { return this._checkrange; }
            set { this._checkrange = value; }
        }
        private int _checkrange;

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(14, IsRequired = false, Name="moverange", DataFormat = DataFormat.TwosComplement)]
        public int moverange
        {
            get { return this._moverange; }
            set { this._moverange = value; }
        }
        private int _moverange;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(15, IsRequired = false, Name="bigbeanlimit", DataFormat = DataFormat.FixedSize)]
        public float bigbeanlimit
        {
            get { return this._bigbeanlimit; }
            set { this._bigbeanlimit = value; }
        }
        private float _bigbeanlimit;

        /// <summary>
        /// The key is (tag &lt;&lt; 3) | wire type, and 16 &lt;&lt; 3 = 128 no longer fits one
        /// varint byte. Tags 16 to 18 therefore need two-byte keys, and a nonzero float here takes
        /// 6 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(16, IsRequired = false, Name="bigbeandelta", DataFormat = DataFormat.FixedSize)]
        public float bigbeandelta
        {
            get { return this._bigbeandelta; }
            set { this._bigbeandelta = value; }
        }
        private float _bigbeandelta;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(17, IsRequired = false, Name="initangerrate", DataFormat = DataFormat.FixedSize)]
        public float initangerrate
        {
            get { return this._initangerrate; }
            set { this._initangerrate = value; }
        }
        private float _initangerrate;

        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(18, IsRequired = false, Name="deadangerrate", DataFormat = DataFormat.FixedSize)]
        public float deadangerrate
        {
            get { return this._deadangerrate; }
            set { this._deadangerrate = value; }
        }
        private float _deadangerrate;

        /// <summary>
        /// Holds wire data for tags this class does not map. It stays null until protobuf-net asks
        /// for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The field is passed by ref so that a newly created extension is stored back into this
        /// instance. If createIfMissing is false and nothing is stored yet, the call returns null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
