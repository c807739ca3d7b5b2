/*
 * Reports two int values, chip and final_chip, at tags 1 and 2, with plain get/set and nothing
 * that relates one to the other.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UpdateWinnerChallengeResp")]
	public partial class UpdateWinnerChallengeResp : ProtoBuf.IExtensible
	{
		public UpdateWinnerChallengeResp() {}
		
		/// <summary>
		/// Zero values are omitted, so a missing chip and a chip of 0 decode alike. Both fields are
		/// 32-bit, unlike the long reward in WinnerChallenge.
		/// </summary>
		private int _chip = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int chip
		{
			get { return _chip; }
			set { _chip = value; }
		}
		private int _final_chip = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"final_chip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int final_chip
		{
			get { return _final_chip; }
			set { _final_chip = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
