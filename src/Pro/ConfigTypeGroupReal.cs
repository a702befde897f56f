/*
 * Carries one repeated float field at tag 1. Each element is written under its own tag as a fixed
 * 4-byte value. Wire data under unmapped tags is kept in the extension object and written back
 * out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="ConfigTypeGroupReal")]
    public class ConfigTypeGroupReal : IExtensible
    {
        private readonly List<float> _array = new List<float>();
        [ProtoMember(1, Name="array", DataFormat=DataFormat.FixedSize)]
        public List<float> array
        {
            get { return this._array; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
