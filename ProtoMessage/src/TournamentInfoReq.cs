/*
 * Requests tournament data by an int tournament_id at tag 1, the same type as
 * Tournament.tournament_id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"TournamentInfoReq")]
	public partial class TournamentInfoReq : ProtoBuf.IExtensible
	{
		public TournamentInfoReq() {}
		
		/// <summary>
		/// A tournament_id of 0 equals the default and is not written, so an empty request decodes
		/// with tournament_id 0.
		/// </summary>
		private int _tournament_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tournament_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
