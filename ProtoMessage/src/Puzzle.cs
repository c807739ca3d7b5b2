/*
 * Tracks puzzle progress at tags 1 to 3: a repeated list of int positions, an is_collected flag
 * and an int reward. Nothing here checks that the positions are unique or in range, or sets
 * is_collected from the list. The sender keeps these consistent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Puzzle")]
	public partial class Puzzle : ProtoBuf.IExtensible
	{
		public Puzzle() {}
		
		/// <summary>
		/// No packing option is set, so each int is written with its own tag. Duplicate positions
		/// are kept exactly as sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _collcted_positions = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"collcted_positions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> collcted_positions
		{
			get { return _collcted_positions; }
		}
	
		private bool _is_collected = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_collected", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_collected
		{
			get { return _is_collected; }
			set { _is_collected = value; }
		}
		private int _reward = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
