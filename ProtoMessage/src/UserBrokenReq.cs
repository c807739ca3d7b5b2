/*
 * Carries one bet value as a protobuf-net message, and preserves any unknown incoming fields in
 * the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UserBrokenReq")]
	public partial class UserBrokenReq : ProtoBuf.IExtensible
	{
		public UserBrokenReq() {}
		
		private int _bet = default(int);
		/// <summary>
		/// A bet of zero is not serialized and arrives as the default zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int bet
		{
			get { return _bet; }
			set { _bet = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
