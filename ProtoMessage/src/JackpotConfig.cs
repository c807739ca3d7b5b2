/*
 * Describes one row of three integers (unlock_level, bet and mul) that JackpotType nests in its
 * jackpotConfig list. All three are optional varints that default to zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"JackpotConfig")]
	public partial class JackpotConfig : ProtoBuf.IExtensible
	{
		public JackpotConfig() {}
		
		private int _unlock_level = default(int);
		/// <summary>
		/// Field numbers 1 to 3 identify these values on the wire. Renumbering or reusing them
		/// breaks compatibility with peers built on the existing schema.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unlock_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int unlock_level
		{
			get { return _unlock_level; }
			set { _unlock_level = value; }
		}
		private int _bet = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int bet
		{
			get { return _bet; }
			set { _bet = value; }
		}
		/// <summary>
		/// mul is stored exactly as received, and no arithmetic in this class combines it with bet.
		/// </summary>
		private int _mul = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int mul
		{
			get { return _mul; }
			set { _mul = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
