/*
 * Wraps one boolean flag for protobuf-net serialization, and keeps any fields a peer sends that
 * this class does not declare in the extension object instead of dropping them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"BankruptReq")]
	public partial class BankruptReq : ProtoBuf.IExtensible
	{
		public BankruptReq() {}
		
		private bool _is_absolute_bankrupt = default(bool);
		/// <summary>
		/// Field 1 is written as a varint. Because the field is optional and defaults to false, a
		/// false value is left off the wire, so a receiver cannot tell false from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_absolute_bankrupt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_absolute_bankrupt
		{
			get { return _is_absolute_bankrupt; }
			set { _is_absolute_bankrupt = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
