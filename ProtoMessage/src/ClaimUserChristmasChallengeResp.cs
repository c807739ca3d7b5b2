/*
 * protobuf-net response holding a repeated UserChristmasChallenge list at tag 1. The list is
 * readonly and created with the object, so it is never null. An empty or missing list reads back
 * as an empty List, and the deserialiser adds items into it rather than replacing it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimUserChristmasChallengeResp")]
	public partial class ClaimUserChristmasChallengeResp : ProtoBuf.IExtensible
	{
		public ClaimUserChristmasChallengeResp() {}
		
		private readonly global::System.Collections.Generic.List<UserChristmasChallenge> _challenge = new global::System.Collections.Generic.List<UserChristmasChallenge>();
		[global::ProtoBuf.ProtoMember(1, Name=@"challenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<UserChristmasChallenge> challenge
		{
			get { return _challenge; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
