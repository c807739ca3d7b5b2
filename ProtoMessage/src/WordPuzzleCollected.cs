/*
 * Holds word-puzzle state as a protobuf-net contract: two repeated message fields, puzzles (1) and
 * collected_words (2), and three int32 bet fields (3 to 5). Both lists are created with the
 * instance and have no setter, so a reader fills them in place. Fields the contract does not know
 * are kept in extensionObject through the IExtensible hook.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"WordPuzzleCollected")]
	public partial class WordPuzzleCollected : ProtoBuf.IExtensible
	{
		public WordPuzzleCollected() {}
		
		/// <summary>
		/// Readonly and never null, so deserialization appends to this same list, and an empty
		/// message still leaves an empty list rather than null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Puzzle> _puzzles = new global::System.Collections.Generic.List<Puzzle>();
		[global::ProtoBuf.ProtoMember(1, Name=@"puzzles", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Puzzle> puzzles
		{
			get { return _puzzles; }
		}
	
		private readonly global::System.Collections.Generic.List<CollectedWord> _collected_words = new global::System.Collections.Generic.List<CollectedWord>();
		[global::ProtoBuf.ProtoMember(2, Name=@"collected_words", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CollectedWord> collected_words
		{
			get { return _collected_words; }
		}
	
		/// <summary>
		/// TwosComplement sends the int as a plain varint. Because of DefaultValue 0, a zero bet is
		/// left off the wire and reads back as 0.
		/// </summary>
		private int _total_bet = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int total_bet
		{
			get { return _total_bet; }
			set { _total_bet = value; }
		}
		private int _max_bet = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int max_bet
		{
			get { return _max_bet; }
			set { _max_bet = value; }
		}
		private int _min_bet = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"min_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int min_bet
		{
			get { return _min_bet; }
			set { _min_bet = value; }
		}
		/// <summary>
		/// Stays null until GetExtensionObject is called with createIfMissing true, which is when
		/// unknown fields have to be stored.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
