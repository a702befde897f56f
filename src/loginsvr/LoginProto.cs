/*
 * Declares two protobuf-net messages for a login exchange. The request carries an account id and
 * token; the reply carries the account id, a numeric user id and a gate address and port. Both use
 * optional members with defaults plus an IExtensible store for undeclared fields.
 */
using System;
using ProtoBuf;

namespace loginsvr
{
    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"LoginPlayerLoginReq")]
	public class LoginPlayerLoginReq : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public LoginPlayerLoginReq() {}

		/// <summary>
		/// String members start empty to agree with DefaultValue(""), so an absent field reads back
		/// empty, not null.
		/// </summary>
		private string _account_id = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string account_id
		{
			get { return _account_id; }
			set { _account_id = value; }
		}
		/// <summary>
		/// Fields are identified on the wire by tag, not member name. Renaming the property leaves
		/// the encoding unchanged, but renumbering breaks peers.
		/// </summary>
		private string _token = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

    [global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name = @"LoginPlayerLoginAck")]
	public class LoginPlayerLoginAck : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public LoginPlayerLoginAck() {}
		
		private string _account_id = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"account_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string account_id
		{
			get { return _account_id; }
			set { _account_id = value; }
		}
		/// <summary>
		/// user_id reads as 0 when absent, since a zero default is omitted on write.
		/// </summary>
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private string _gate_ip = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gate_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string gate_ip
		{
			get { return _gate_ip; }
			set { _gate_ip = value; }
		}
		/// <summary>
		/// gate_port is an unsigned varint, so any port up to 65535 takes at most three bytes.
		/// </summary>
		private uint _gate_port = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gate_port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gate_port
		{
			get { return _gate_port; }
			set { _gate_port = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
