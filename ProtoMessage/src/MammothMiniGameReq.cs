/*
 * Sends one index as a protobuf-net message, and keeps any unknown fields in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MammothMiniGameReq")]
	public partial class MammothMiniGameReq : ProtoBuf.IExtensible
	{
		public MammothMiniGameReq() {}
		
		private int _index = default(int);
		/// <summary>
		/// An index of zero is omitted and reads back as zero, so zero cannot be told apart from
		/// unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
