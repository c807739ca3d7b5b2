/*
 * protobuf-net message pairing a word string at tag 1 with an int count at tag 2. The string
 * starts empty rather than null, so an unset word reads as an empty string. An empty word and a
 * count of 0 are both left off the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CollectedWord")]
	public partial class CollectedWord : ProtoBuf.IExtensible
	{
		public CollectedWord() {}
		
		private string _word = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"word", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string word
		{
			get { return _word; }
			set { _word = value; }
		}
		private int _count = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
