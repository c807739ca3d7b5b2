/*
 * protobuf-net message describing one entry with twelve optional fields at tags 1 to 12, listed by
 * ItemsResp. Every field has a DefaultValue equal to its initial value, so values equal to it are
 * not written. Ids and counts of 0, empty strings, prices of 0.0 and a false is_enabled all vanish
 * on the wire and read back unchanged.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Item")]
	public partial class Item : ProtoBuf.IExtensible
	{
		public Item() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Strings start as an empty string, not null, so reading iap_id or desc needs no null
		/// check unless a caller assigns null.
		/// </summary>
		private string _iap_id = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iap_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string iap_id
		{
			get { return _iap_id; }
			set { _iap_id = value; }
		}
		private string _desc = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		/// <summary>
		/// The class derives nothing from price, discount, promotion or the original values; each
		/// is just the number that was received.
		/// </summary>
		private double _price = default(double);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double price
		{
			get { return _price; }
			set { _price = value; }
		}
		private int _amount = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
		private double _discount = default(double);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double discount
		{
			get { return _discount; }
			set { _discount = value; }
		}
		private double _promotion = default(double);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"promotion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double promotion
		{
			get { return _promotion; }
			set { _promotion = value; }
		}
		private int _tag_type = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tag_type
		{
			get { return _tag_type; }
			set { _tag_type = value; }
		}
		/// <summary>
		/// A missing is_enabled reads as false, so the field is true only when the sender wrote
		/// true explicitly.
		/// </summary>
		private bool _is_enabled = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"is_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_enabled
		{
			get { return _is_enabled; }
			set { _is_enabled = value; }
		}
		private int _show_type = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"show_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int show_type
		{
			get { return _show_type; }
			set { _show_type = value; }
		}
		/// <summary>
		/// original_price and original_amount sit at tags 11 and 12, after the rest. A new field
		/// needs an unused tag, since reusing one would let an older reader misread it.
		/// </summary>
		private double _original_price = default(double);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"original_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double original_price
		{
			get { return _original_price; }
			set { _original_price = value; }
		}
		private int _original_amount = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"original_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int original_amount
		{
			get { return _original_amount; }
			set { _original_amount = value; }
		}
		/// <summary>
		/// Unknown tags are kept here, so an Item read from a sender with more fields keeps them
		/// when it is written again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
