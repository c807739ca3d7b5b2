/*
 * protobuf-net response holding a repeated Item list at tag 1 and an image_path string at tag 2.
 * The list is created with the object and has no setter, so it is never null and deserialising
 * appends to it. An unset image_path reads as an empty string.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ItemsResp")]
	public partial class ItemsResp : ProtoBuf.IExtensible
	{
		public ItemsResp() {}
		
		private readonly global::System.Collections.Generic.List<Item> _items = new global::System.Collections.Generic.List<Item>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Item> items
		{
			get { return _items; }
		}
	
		private string _image_path = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"image_path", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string image_path
		{
			get { return _image_path; }
			set { _image_path = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
