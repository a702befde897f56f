/*
 * Holds a protobuf message with an int id, two string fields and an int duration, all optional,
 * with unmapped wire data kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="effectConfig")]
    public class effectConfig : IExtensible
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
        /// The strings start as string.Empty to match the "" default, so an empty string is never
        /// written and an absent tag reads back as empty. A null assigned here is also left off the
        /// wire, so it comes back as empty after a round trip.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name="model", DataFormat = DataFormat.Default)]
        public string model
        {
            get { return this._model; }
            set { this._model = value; }
        }
        private string _model = string.Empty;

        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name="nodepath", DataFormat = DataFormat.Default)]
        public string nodepath
        {
            get { return this._nodepath; }
            set { this._nodepath = value; }
        }
        private string _nodepath = string.Empty;

        /// <summary>
        /// duration is a plain varint stored as given; 0 is not written and a negative value costs
        /// 10 bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name="duration", DataFormat = DataFormat.TwosComplement)]
        public int duration
        {
            get { return this._duration; }
            set { this._duration = value; }
        }
        private int _duration;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
