/*
 * Holds a single int32, puzzle, as field 1 of a protobuf-net contract; 0 is its default and is
 * left off the wire. Unknown fields go to extensionObject, which is created the first time one is
 * needed.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"WordPuzzleReward")]
	public partial class WordPuzzleReward : ProtoBuf.IExtensible
	{
		public WordPuzzleReward() {}
		
		private int _puzzle = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"puzzle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int puzzle
		{
			get { return _puzzle; }
			set { _puzzle = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
