/*
 * Sends a chosen position and a reward flag for a bonus play at protobuf-net tags 1 and 2, with
 * plain get/set and no range checks on position.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PlayBonusReq")]
	public partial class PlayBonusReq : ProtoBuf.IExtensible
	{
		public PlayBonusReq() {}
		
		/// <summary>
		/// A position of 0 and an is_reward of false equal their defaults and are omitted. A
		/// message with both unset is therefore empty on the wire and reads back the same.
		/// </summary>
		private int _position = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private bool _is_reward = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_reward
		{
			get { return _is_reward; }
			set { _is_reward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
