/*
 * Describes one promotion at tags 1 to 11: a repeated Item list, a count, a multiple, display
 * strings and three 64-bit time values. PromotionInfoResp carries a list of these together with a
 * type. All scalars are plain stored values. Nothing here checks that begin_time precedes end_time
 * or relates left_time to them. Fields at their defaults are omitted, so zero times and empty
 * strings read back as unset.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PromotionInfo")]
	public partial class PromotionInfo : ProtoBuf.IExtensible
	{
		public PromotionInfo() {}
		
		/// <summary>
		/// PromoteInfo holds one item, but this class holds a list under the same name item.
		/// Decoding into an existing instance appends to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Item> _item = new global::System.Collections.Generic.List<Item>();
		[global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Item> item
		{
			get { return _item; }
		}
	
		private int _count = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private long _left_time = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		/// <summary>
		/// multiple is the only floating-point field; 0.0 equals its default and is omitted, so a
		/// reader sees 0 when the sender set nothing.
		/// </summary>
		private double _multiple = default(double);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double multiple
		{
			get { return _multiple; }
			set { _multiple = value; }
		}
		private string _condition = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string condition
		{
			get { return _condition; }
			set { _condition = value; }
		}
		private string _pic_url = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pic_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string pic_url
		{
			get { return _pic_url; }
			set { _pic_url = value; }
		}
		/// <summary>
		/// position here is a string, while PlayBonusReq.position is an int; the two are unrelated
		/// fields.
		/// </summary>
		private string _position = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string position
		{
			get { return _position; }
			set { _position = value; }
		}
		/// <summary>
		/// eject_times is an int carried exactly as sent, and nothing in this class changes it.
		/// </summary>
		private int _eject_times = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"eject_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int eject_times
		{
			get { return _eject_times; }
			set { _eject_times = value; }
		}
		private string _next_action = "";
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"next_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string next_action
		{
			get { return _next_action; }
			set { _next_action = value; }
		}
		/// <summary>
		/// All three time values are long varints, so values beyond the int range fit; their unit
		/// is not fixed by this class.
		/// </summary>
		private long _begin_time = default(long);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"begin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long begin_time
		{
			get { return _begin_time; }
			set { _begin_time = value; }
		}
		private long _end_time = default(long);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
