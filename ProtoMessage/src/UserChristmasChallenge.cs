/*
 * Holds one user challenge record with the same eight fields, tags and defaults as
 * UpdateChristmasChallengeResp: id, desc, condition, goal_count, reward1, reward2, is_finish and
 * is_reward. Because the contracts match, either class can decode the other's bytes, so a tag or
 * type change must be made in both. The class enforces nothing about completion or reward state.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace ProtoMessage
{
	[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UserChristmasChallenge")]
	public partial class UserChristmasChallenge : ProtoBuf.IExtensible
	{
		public UserChristmasChallenge() {}
		
		/// <summary>
		/// challenge_id is an int; a value of 0 is omitted and reads back as unset.
		/// </summary>
		private int _challenge_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"challenge_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int challenge_id
		{
			get { return _challenge_id; }
			set { _challenge_id = value; }
		}
		/// <summary>
		/// desc and condition are free strings written as length-prefixed UTF-8, and empty ones are
		/// not sent.
		/// </summary>
		private string _desc = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string desc
		{
			get { return _desc; }
			set { _desc = value; }
		}
		private string _condition = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string condition
		{
			get { return _condition; }
			set { _condition = value; }
		}
		/// <summary>
		/// goal_count has no checks, so a negative value is accepted and takes ten bytes as a
		/// varint.
		/// </summary>
		private int _goal_count = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goal_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int goal_count
		{
			get { return _goal_count; }
			set { _goal_count = value; }
		}
		private int _reward1 = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward1
		{
			get { return _reward1; }
			set { _reward1 = value; }
		}
		private int _reward2 = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int reward2
		{
			get { return _reward2; }
			set { _reward2 = value; }
		}
		/// <summary>
		/// is_finish and is_reward are independent flags: setting one does not change the other,
		/// and each is sent only when true.
		/// </summary>
		private bool _is_finish = default(bool);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_finish
		{
			get { return _is_finish; }
			set { _is_finish = value; }
		}
		private bool _is_reward = default(bool);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_reward
		{
			get { return _is_reward; }
			set { _is_reward = value; }
		}
		/// <summary>
		/// Keeps unknown fields read from the peer so they are written back on the next serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
