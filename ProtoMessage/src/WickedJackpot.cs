/*
 * Holds only a list of 64-bit jackpot values. Unlike the other jackpot messages it has no min_bet,
 * and it uses no DefaultValue attributes, so System.ComponentModel is not imported.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"WickedJackpot")]
	public partial class WickedJackpot : ProtoBuf.IExtensible
	{
		public WickedJackpot() {}
		
		private readonly global::System.Collections.Generic.List<long> _jackpot_list = new global::System.Collections.Generic.List<long>();
		/// <summary>
		/// Repeated field 1 is unpacked, and an empty list serializes to nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"jackpot_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<long> jackpot_list
		{
			get { return _jackpot_list; }
		}
	  /// <summary>
	  /// Extensible.GetExtensionObject creates this lazily when createIfMissing is true. It holds
	  /// the fields this class does not declare so they survive a round trip.
	  /// </summary>
	  private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
