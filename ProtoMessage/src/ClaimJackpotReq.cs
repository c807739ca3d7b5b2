/*
 * Sends a room_id as a one-field protobuf-net message, and keeps any unrecognised incoming fields
 * in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimJackpotReq")]
	public partial class ClaimJackpotReq : ProtoBuf.IExtensible
	{
		public ClaimJackpotReq() {}
		
		private int _room_id = default(int);
		/// <summary>
		/// A room_id of zero is omitted and reads back as zero, while a negative room_id takes ten
		/// bytes as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
