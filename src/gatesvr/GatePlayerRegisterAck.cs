/*
 * Declares a protobuf-net message with one optional string at tag 1, plus an extension store that
 * keeps undeclared fields across a round trip.
 */
using System;
using ProtoBuf;

namespace gatesvr
{

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name = @"GatePlayerRegisterAck")]
    public class GatePlayerRegisterAck : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public GatePlayerRegisterAck() { }

        /// <summary>
        /// Starts empty to match DefaultValue(""). An empty client_ip is omitted on write, and an
        /// absent one reads back as empty rather than null.
        /// </summary>
        private string _client_ip = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"client_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string client_ip
        {
            get { return _client_ip; }
            set { _client_ip = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
