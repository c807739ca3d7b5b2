/*
 * Holds four jackpot numbers as a protobuf-net contract at tags 1 to 4, plus an extension slot for
 * unknown fields. Each property is a plain get/set over its backing field, so the class does no
 * validation. The peer must agree on what the numbers mean and on their ranges. A field still
 * equal to its DefaultValue is not written, so an absent field and a zero read back the same.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"JackpotInfo")]
	public partial class JackpotInfo : ProtoBuf.IExtensible
	{
		public JackpotInfo() {}
		
		/// <summary>
		/// init, max and minBet are 32-bit while value is 64-bit, so only value can carry amounts
		/// beyond the int range.
		/// </summary>
		private int _init = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"init", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int init
		{
			get { return _init; }
			set { _init = value; }
		}
		private int _max = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int max
		{
			get { return _max; }
			set { _max = value; }
		}
		private long _value = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long value
		{
			get { return _value; }
			set { _value = value; }
		}
		private int _minBet = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"minBet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int minBet
		{
			get { return _minBet; }
			set { _minBet = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
