/*
 * Sends one spin's parameters at tags 1 to 4: bet, line, a repeated test_data list and
 * feature_mode. The properties store values only, with no range checks on bet or line.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SpinReq")]
	public partial class SpinReq : ProtoBuf.IExtensible
	{
		public SpinReq() {}
		
		/// <summary>
		/// bet and line are 32-bit varints, and zero is omitted, so a missing bet reads as 0.
		/// </summary>
		private int _bet = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int bet
		{
			get { return _bet; }
			set { _bet = value; }
		}
		private int _line = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int line
		{
			get { return _line; }
			set { _line = value; }
		}
		/// <summary>
		/// test_data is an unpacked repeated int list with no setter. Decoding appends to it, and
		/// an empty list sends nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _test_data = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"test_data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> test_data
		{
			get { return _test_data; }
		}
	
		/// <summary>
		/// A feature_mode of 0 is the default and is never written.
		/// </summary>
		private int _feature_mode = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"feature_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int feature_mode
		{
			get { return _feature_mode; }
			set { _feature_mode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
