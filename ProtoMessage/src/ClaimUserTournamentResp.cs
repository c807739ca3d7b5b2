/*
 * protobuf-net response with a repeated Tournament list at tag 1, each element written as a
 * length-prefixed sub-message. There is no setter, so callers fill or clear the existing list; it
 * starts empty, and an empty list writes nothing.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimUserTournamentResp")]
	public partial class ClaimUserTournamentResp : ProtoBuf.IExtensible
	{
		public ClaimUserTournamentResp() {}
		
		private readonly global::System.Collections.Generic.List<Tournament> _tournament = new global::System.Collections.Generic.List<Tournament>();
		[global::ProtoBuf.ProtoMember(1, Name=@"tournament", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Tournament> tournament
		{
			get { return _tournament; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
