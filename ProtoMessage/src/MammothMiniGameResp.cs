/*
 * Pairs an index under tag 1, the same tag MammothMiniGameReq uses, with a 64-bit jackpot and a
 * scatter_num. All three are optional varints that default to zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MammothMiniGameResp")]
	public partial class MammothMiniGameResp : ProtoBuf.IExtensible
	{
		public MammothMiniGameResp() {}
		
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// jackpot is a long, so amounts beyond the int range fit. A zero value is left off the
		/// wire.
		/// </summary>
		private long _jackpot = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"jackpot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long jackpot
		{
			get { return _jackpot; }
			set { _jackpot = value; }
		}
		/// <summary>
		/// scatter_num uses tag 3 and, like the other fields, is omitted when it is zero.
		/// </summary>
		private int _scatter_num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scatter_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int scatter_num
		{
			get { return _scatter_num; }
			set { _scatter_num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
