/*
 * Carries a list of 64-bit jackpot values and a min_bet. With no init_list in this message,
 * min_bet sits under tag 2 rather than tag 3 as in DiamondJackpot and MagnetsJackpot.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MammothJackpot")]
	public partial class MammothJackpot : ProtoBuf.IExtensible
	{
		public MammothJackpot() {}
		
		/// <summary>
		/// An unpacked list of repeated longs. The list instance is fixed, so callers fill it with
		/// Add or AddRange.
		/// </summary>
		private readonly global::System.Collections.Generic.List<long> _jackpot_list = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name=@"jackpot_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> jackpot_list
		{
			get { return _jackpot_list; }
		}
	
		private int _min_bet = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"min_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
