/*
 * Describes one tournament at tags 1 to 7: a running win_sum, an end_time, a tournament_jackpot,
 * three placement amounts and an int tournament_id. TournamentInfoResp returns a list of these,
 * and TournamentInfoReq carries the same int tournament_id field. The class only stores values. It
 * does not rank wins or check how first_win, second_win and third_win relate to
 * tournament_jackpot.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Tournament")]
	public partial class Tournament : ProtoBuf.IExtensible
	{
		public Tournament() {}
		
		/// <summary>
		/// All amounts are long varints, while tournament_id is an int and so is limited to the
		/// 32-bit range.
		/// </summary>
		private long _win_sum = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"win_sum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long win_sum
		{
			get { return _win_sum; }
			set { _win_sum = value; }
		}
		/// <summary>
		/// end_time is a long stored as sent, and its unit is not fixed here; a value of 0 is
		/// omitted and reads back as unset.
		/// </summary>
		private long _end_time = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		private long _tournament_jackpot = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tournament_jackpot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long tournament_jackpot
		{
			get { return _tournament_jackpot; }
			set { _tournament_jackpot = value; }
		}
		private long _first_win = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"first_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long first_win
		{
			get { return _first_win; }
			set { _first_win = value; }
		}
		private long _second_win = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"second_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long second_win
		{
			get { return _second_win; }
			set { _second_win = value; }
		}
		private long _third_win = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"third_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long third_win
		{
			get { return _third_win; }
			set { _third_win = value; }
		}
		/// <summary>
		/// A tournament_id of 0 is omitted, so an entry with id 0 looks the same as one without an
		/// id.
		/// </summary>
		private int _tournament_id = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tournament_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tournament_id
		{
			get { return _tournament_id; }
			set { _tournament_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
