/*
 * Describes one challenge step at tags 1 to 5: an id, need_chip and chip as ints, a long reward
 * and an is_finish flag. The class does not compare chip with need_chip or set is_finish. Whoever
 * builds the message keeps these consistent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"WinnerChallenge")]
	public partial class WinnerChallenge : ProtoBuf.IExtensible
	{
		public WinnerChallenge() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// need_chip and chip are 32-bit while reward is 64-bit, so reward can hold amounts the
		/// chip fields cannot.
		/// </summary>
		private int _need_chip = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"need_chip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int need_chip
		{
			get { return _need_chip; }
			set { _need_chip = value; }
		}
		private int _chip = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int chip
		{
			get { return _chip; }
			set { _chip = value; }
		}
		private long _reward = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// is_finish is written only when true, and an absent field reads as false.
		/// </summary>
		private bool _is_finish = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_finish
		{
			get { return _is_finish; }
			set { _is_finish = value; }
		}
		/// <summary>
		/// Unknown fields met while reading are kept here and written back on serialize. The slot
		/// stays null until it is first needed.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
