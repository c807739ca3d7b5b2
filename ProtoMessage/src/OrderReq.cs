/*
 * Carries an order request as a protobuf-net message with twelve optional fields at tags 1 to 12,
 * nine of them strings that default to empty. Every property is a plain field wrapper with no
 * checks. Nothing here ties data to signature or parses the time strings; those rules belong to
 * whoever fills or reads the message. Any field still at its default is left off the wire, so the
 * receiver cannot tell an unset field from an empty string, a zero or false.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"OrderReq")]
	public partial class OrderReq : ProtoBuf.IExtensible
	{
		public OrderReq() {}
		
		/// <summary>
		/// region is written as a length-prefixed UTF-8 string, and the setter accepts any value
		/// without checking it.
		/// </summary>
		private string _region = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"region", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string region
		{
			get { return _region; }
			set { _region = value; }
		}
		/// <summary>
		/// data and signature are kept as separate opaque strings, and the message never derives or
		/// checks one from the other.
		/// </summary>
		private string _data = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string data
		{
			get { return _data; }
			set { _data = value; }
		}
		private string _signature = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string signature
		{
			get { return _signature; }
			set { _signature = value; }
		}
		/// <summary>
		/// buy_time and return_time are strings, not numbers, so their format is set by the sender
		/// and is not parsed here.
		/// </summary>
		private string _buy_time = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buy_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string buy_time
		{
			get { return _buy_time; }
			set { _buy_time = value; }
		}
		private string _return_time = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"return_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string return_time
		{
			get { return _return_time; }
			set { _return_time = value; }
		}
		private string _entrance = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"entrance", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string entrance
		{
			get { return _entrance; }
			set { _entrance = value; }
		}
		/// <summary>
		/// item_id is a plain varint, so a negative id would take ten bytes on the wire.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private string _order_id = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"order_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string order_id
		{
			get { return _order_id; }
			set { _order_id = value; }
		}
		/// <summary>
		/// is_test and is_promote are written only when true, because false equals their declared
		/// default.
		/// </summary>
		private bool _is_test = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"is_test", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_test
		{
			get { return _is_test; }
			set { _is_test = value; }
		}
		private bool _is_promote = default(bool);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"is_promote", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_promote
		{
			get { return _is_promote; }
			set { _is_promote = value; }
		}
		private string _version = "";
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string version
		{
			get { return _version; }
			set { _version = value; }
		}
		/// <summary>
		/// type has default 0, so a type of 0 cannot be told apart from an unset one after
		/// decoding.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Unknown fields from the peer are stored here so they survive re-serialization of this
		/// message.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
