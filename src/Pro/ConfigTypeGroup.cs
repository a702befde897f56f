/*
 * Wraps one repeated int field, tag 1, written as varints, so that a list of ints travels as a
 * single protobuf message. Wire data under tags it does not map is kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="ConfigTypeGroup")]
    public class ConfigTypeGroup : IExtensible
    {
        private readonly List<int> _array = new List<int>();
        [ProtoMember(1, Name="array", DataFormat=DataFormat.TwosComplement)]
        public List<int> array
        {
            get { return this._array; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
