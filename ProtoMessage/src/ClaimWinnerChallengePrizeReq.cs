/*
 * protobuf-net request naming the winner challenge by id at tag 1. As with the other optional
 * ints, 0 is the default and is not written, so sending id 0 looks the same on the wire as sending
 * no id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimWinnerChallengePrizeReq")]
	public partial class ClaimWinnerChallengePrizeReq : ProtoBuf.IExtensible
	{
		public ClaimWinnerChallengePrizeReq() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
