/*
 * protobuf-net response with an id at tag 1 and a reward at tag 2. Both are varints with a default
 * of 0. Reward is a long, so it holds amounts past the int range, and a reward of 0 is omitted and
 * reads back as 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimWinnerChallengePrizeResp")]
	public partial class ClaimWinnerChallengePrizeResp : ProtoBuf.IExtensible
	{
		public ClaimWinnerChallengePrizeResp() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private long _reward = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
