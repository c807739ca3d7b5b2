/*
 * Returns a single item_id for an order, as a protobuf-net message with one optional varint field
 * at tag 1 and an extension slot for unknown fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OrderResp")]
	public partial class OrderResp : ProtoBuf.IExtensible
	{
		public OrderResp() {}
		
		/// <summary>
		/// An item_id of 0 is not written, so an empty message decodes to 0.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
