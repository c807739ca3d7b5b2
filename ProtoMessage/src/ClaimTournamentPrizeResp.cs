/*
 * protobuf-net response with rank, reward and tournament_id at tags 1 to 3. Each is optional with
 * a default of 0, so a zero value is left out when written and comes back as 0 when absent. A
 * reader cannot tell an unset rank from rank 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimTournamentPrizeResp")]
	public partial class ClaimTournamentPrizeResp : ProtoBuf.IExtensible
	{
		public ClaimTournamentPrizeResp() {}
		
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private long _reward = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private int _tournament_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tournament_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int tournament_id
		{
			get { return _tournament_id; }
			set { _tournament_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags from a newer peer are stored in extensionObject, which is created on first
		/// need, and they are written back out when the message is serialised again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
