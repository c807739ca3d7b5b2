/*
 * Reports a bonus result as two 64-bit chip amounts and a double-win flag at tags 1 to 3. The
 * properties only store values. Nothing here applies a doubling or sums the amounts, so the
 * receiver decides how reward_chips and tournament_win combine.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PlayBonusResp")]
	public partial class PlayBonusResp : ProtoBuf.IExtensible
	{
		public PlayBonusResp() {}
		
		/// <summary>
		/// Both long fields use varint encoding, so small positive amounts stay short while
		/// negative ones take ten bytes.
		/// </summary>
		private long _reward_chips = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward_chips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long reward_chips
		{
			get { return _reward_chips; }
			set { _reward_chips = value; }
		}
		private long _tournament_win = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tournament_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long tournament_win
		{
			get { return _tournament_win; }
			set { _tournament_win = value; }
		}
		/// <summary>
		/// is_double_win is written only when true; an absent field reads back as false.
		/// </summary>
		private bool _is_double_win = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_double_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_double_win
		{
			get { return _is_double_win; }
			set { _is_double_win = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
