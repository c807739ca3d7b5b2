/*
 * Follows DiamondJackpot's layout, with jackpot_list, init_list and min_bet under tags 1 to 3. The
 * difference is that jackpot_list holds doubles while init_list still holds longs.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MagnetsJackpot")]
	public partial class MagnetsJackpot : ProtoBuf.IExtensible
	{
		public MagnetsJackpot() {}
		
		/// <summary>
		/// The field is not packed, so each element carries its own tag, and an empty list adds no
		/// bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<double> _jackpot_list = new global::System.Collections.Generic.List<double>();
		[global::ProtoBuf.ProtoMember(1, Name=@"jackpot_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<double> jackpot_list
		{
			get { return _jackpot_list; }
		}
	
		/// <summary>
		/// init_list is a separate read-only list, and deserializing into an existing instance
		/// appends to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _init_list = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(2, Name=@"init_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> init_list
		{
			get { return _init_list; }
		}
	
		/// <summary>
		/// Zero is the default value and is not written.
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
