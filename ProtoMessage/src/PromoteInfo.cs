/*
 * Describes one promoted entry at tags 1 to 4: an optional nested Item, a list of display_secenes
 * strings, a count and a left_time. PromoteInfoResp holds a list of these. The scalars are omitted
 * at their defaults, and the list is a repeated field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PromoteInfo")]
	public partial class PromoteInfo : ProtoBuf.IExtensible
	{
		public PromoteInfo() {}
		
		/// <summary>
		/// item is null by default and is not written while null, so readers must check it before
		/// use.
		/// </summary>
		private Item _item = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public Item item
		{
			get { return _item; }
			set { _item = value; }
		}
		/// <summary>
		/// The list is created once and has no setter, so callers add to it rather than replace it.
		/// Reading merges by appending, so decoding into a reused instance keeps the old entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _display_secenes = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"display_secenes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> display_secenes
		{
			get { return _display_secenes; }
		}
	
		private int _count = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private long _left_time = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
