/*
 * Returns a list of PromotionInfo at tag 1 and an int type at tag 2, the same kind of field that
 * PromotionInfoReq sends.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PromotionInfoResp")]
	public partial class PromotionInfoResp : ProtoBuf.IExtensible
	{
		public PromotionInfoResp() {}
		
		/// <summary>
		/// The list is getter-only; decoding appends to it, and an empty list is not written.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PromotionInfo> _promotionInfos = new global::System.Collections.Generic.List<PromotionInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"promotionInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PromotionInfo> promotionInfos
		{
			get { return _promotionInfos; }
		}
	
		/// <summary>
		/// A type of 0 is omitted like every other default, so it decodes the same as an unset
		/// type.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
