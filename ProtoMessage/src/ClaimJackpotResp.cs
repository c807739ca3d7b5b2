/*
 * Pairs a room_id with a list of JackpotType entries. Each list item is written as a nested
 * length-delimited message under tag 1, and room_id follows under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClaimJackpotResp")]
	public partial class ClaimJackpotResp : ProtoBuf.IExtensible
	{
		public ClaimJackpotResp() {}
		
		/// <summary>
		/// The list is created once and has no setter, so it is filled with Add. Merging into an
		/// existing instance appends to it, so clear the list before reusing an object or old
		/// entries will remain.
		/// </summary>
		private readonly global::System.Collections.Generic.List<JackpotType> _jackpotType = new global::System.Collections.Generic.List<JackpotType>();
		[global::ProtoBuf.ProtoMember(1, Name=@"jackpotType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<JackpotType> jackpotType
		{
			get { return _jackpotType; }
		}
	
		/// <summary>
		/// A room_id of zero is skipped on output.
		/// </summary>
		private int _room_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
