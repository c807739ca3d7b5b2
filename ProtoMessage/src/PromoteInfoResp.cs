/*
 * Wraps a list of PromoteInfo entries under tag 1, each written as a nested length-delimited
 * message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PromoteInfoResp")]
	public partial class PromoteInfoResp : ProtoBuf.IExtensible
	{
		public PromoteInfoResp() {}
		
		/// <summary>
		/// The list is getter-only and never null. An empty list writes nothing and decodes back to
		/// an empty list, and deserializing into an existing instance appends to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PromoteInfo> _promoteInfos = new global::System.Collections.Generic.List<PromoteInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"promoteInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PromoteInfo> promoteInfos
		{
			get { return _promoteInfos; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
