/*
 * Reports a jackpot_type code together with a 64-bit win amount. Both are optional varints that
 * are omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UpdateJackpotResp")]
	public partial class UpdateJackpotResp : ProtoBuf.IExtensible
	{
		public UpdateJackpotResp() {}
		
		private int _jackpot_type = default(int);
		/// <summary>
		/// jackpot_type is a plain int, and nothing in this class checks its range or links it to
		/// JackpotType.type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jackpot_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int jackpot_type
		{
			get { return _jackpot_type; }
			set { _jackpot_type = value; }
		}
		/// <summary>
		/// win uses varint encoding, so a negative win would take ten bytes.
		/// </summary>
		private long _win = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long win
		{
			get { return _win; }
			set { _win = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
