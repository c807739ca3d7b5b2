/*
 * Groups a list of JackpotConfig rows with a jackpot_win amount, a type code and basics_mul.
 * ClaimJackpotResp carries a list of these, so one response nests two levels of repeated messages.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"JackpotType")]
	public partial class JackpotType : ProtoBuf.IExtensible
	{
		public JackpotType() {}
		
		/// <summary>
		/// Each JackpotConfig is written as its own length-delimited sub-message under tag 1, and
		/// list order is kept as written. The list has no setter, so callers fill it with Add.
		/// </summary>
		private readonly global::System.Collections.Generic.List<JackpotConfig> _jackpotConfig = new global::System.Collections.Generic.List<JackpotConfig>();
		[global::ProtoBuf.ProtoMember(1, Name=@"jackpotConfig", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<JackpotConfig> jackpotConfig
		{
			get { return _jackpotConfig; }
		}
	
		/// <summary>
		/// jackpot_win is a double rather than one of the integer types used elsewhere, and a zero
		/// value is omitted from the output.
		/// </summary>
		private double _jackpot_win = default(double);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"jackpot_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(double))]
		public double jackpot_win
		{
			get { return _jackpot_win; }
			set { _jackpot_win = value; }
		}
		/// <summary>
		/// type and basics_mul default to zero and are dropped when zero, so a receiver sees 0
		/// whether the sender set 0 or nothing.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _basics_mul = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"basics_mul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int basics_mul
		{
			get { return _basics_mul; }
			set { _basics_mul = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
