/*
 * Holds two independent lists of 64-bit values and a min_bet threshold, all optional on the wire.
 * Nothing in this class keeps the two lists the same length.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DiamondJackpot")]
	public partial class DiamondJackpot : ProtoBuf.IExtensible
	{
		public DiamondJackpot() {}
		
		/// <summary>
		/// Repeated field 1 is not packed, so each long gets its own tag and varint, and an empty
		/// list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _jackpot_list = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name=@"jackpot_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> jackpot_list
		{
			get { return _jackpot_list; }
		}
	
		/// <summary>
		/// Field 2 works the same way. Being read-only, it is filled with Add rather than by
		/// assignment, and merging appends to what is already there.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _init_list = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(2, Name=@"init_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> init_list
		{
			get { return _init_list; }
		}
	
		/// <summary>
		/// A min_bet of zero is skipped when serializing and cannot be told apart from an unset
		/// value.
		/// </summary>
		private int _min_bet = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int min_bet
		{
			get { return _min_bet; }
			set { _min_bet = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
