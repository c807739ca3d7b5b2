/*
 * protobuf-net response holding the WinnerChallenge entries at tag 1 in one list that exists from
 * construction. Deserialising into an object that already has entries appends to them, since the
 * getter-only list is reused rather than replaced.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimUserWinnerChallengeResp")]
	public partial class ClaimUserWinnerChallengeResp : ProtoBuf.IExtensible
	{
		public ClaimUserWinnerChallengeResp() {}
		
		private readonly global::System.Collections.Generic.List<WinnerChallenge> _winnerChallenge = new global::System.Collections.Generic.List<WinnerChallenge>();
		[global::ProtoBuf.ProtoMember(1, Name=@"winnerChallenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<WinnerChallenge> winnerChallenge
		{
			get { return _winnerChallenge; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
