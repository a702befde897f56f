/*
 * Carries one repeated string field at tag 1. The list is created once and is read-only, so
 * deserialization fills it by adding items. Unmapped wire data is kept aside.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Pro
{
    [Serializable]
    [ProtoContract(Name="ConfigTypeGroupString")]
    public class ConfigTypeGroupString : IExtensible
    {
        private readonly List<string> _array = new List<string>();
        [ProtoMember(1, Name="array", DataFormat=DataFormat.Default)]
        public List<string> array
        {
            get { return this._array; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
