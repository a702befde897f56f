/*
 * Defines a protobuf message with an int id, an int exp, an enum type and an int lv, at tags 1, 4,
 * 5 and 6. Unmapped wire data is kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="expConfig")]
    public class expConfig : IExtensible
    {

        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private int _id;

        /// <summary>
        /// Tags 2 and 3 are not mapped here. Any data arriving under them is buffered in the
        /// extension object and written back rather than dropped.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="exp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
        private int _exp;

        /// <summary>
        /// EXPTYPE has a single member, whose wire value is 1.
        /// </summary>
        [ProtoContract(Name="EXPTYPE")]
        public enum EXPTYPE
        {
            
            [ProtoEnum(Name="EXPTYPE1", Value=1)]
            EXPTYPE1 = 1

        }
        /// <summary>
        /// type starts as EXPTYPE1 and also declares it as its default. A message carrying 1 and a
        /// message with no tag 5 both read back as EXPTYPE1, and EXPTYPE1 itself is never written.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(expConfig.EXPTYPE.EXPTYPE1)]
        public expConfig.EXPTYPE type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        private expConfig.EXPTYPE _type = expConfig.EXPTYPE.EXPTYPE1;

        [ProtoMember(6, IsRequired = false, Name="lv", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return this._lv; }
            set { this._lv = value; }
        }
        private int _lv;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
