/*
 * Holds the protobuf-net message contracts named for user profile, profile edits, daily and hourly
 * bonuses, chip and experience updates and room joining, together with the bet and strip types
 * nested inside the join reply. Each class is a plain data holder. protobuf-net reads the
 * ProtoMember tag numbers to write and fill its properties, so those numbers, not the C# names,
 * fix the wire format shared with the peer. Scalars equal to their DefaultValue are skipped on
 * write and keep their field initializer on read. Lists start empty and are filled in place, and
 * every class stores fields it does not recognise in an extension object.
 */
namespace ProtoMessage
{
	/// <summary>
	/// ProtoContract Name sets the message name protobuf-net uses for this type, for example when a
	/// schema is generated. Serializable only opts the class into .NET runtime serialization and
	/// has no effect on the protobuf bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetUserProfileResp")]
	public class GetUserProfileResp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net needs a parameterless constructor so it can create an empty instance before
		/// filling the members it finds on the wire.
		/// </summary>
		public GetUserProfileResp() {}
		
		/// <summary>
		/// The initializer and the DefaultValue attribute below must agree. A member left at its
		/// default is not written, so on read the receiver relies on this initializer to put the
		/// same value back.
		/// </summary>
		private long _greatest_win = default(long);
		/// <summary>
		/// Tag 1 is the wire identity of this field. Changing it breaks every peer that reads the
		/// old number, while renaming the property is harmless. TwosComplement means a plain
		/// varint, so greatest_win = 300 encodes as key byte 0x08 followed by 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"greatest_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long greatest_win
		{
			get { return _greatest_win; }
			set { _greatest_win = value; }
		}
		/// <summary>
		/// Because the DefaultValue is the empty string, an empty favorite_game is never sent, and
		/// a receiver cannot tell "sent as empty" from "not sent"; both read back as "".
		/// </summary>
		private string _favorite_game = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"favorite_game", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string favorite_game
		{
			get { return _favorite_game; }
			set { _favorite_game = value; }
		}
		private int _spin_times = default(int);
		/// <summary>
		/// A negative count would still round-trip, but a plain varint sign-extends negatives to 64
		/// bits, so for example -1 costs ten bytes after the key instead of one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"spin_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int spin_times
		{
			get { return _spin_times; }
			set { _spin_times = value; }
		}
		private string _start_date = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string start_date
		{
			get { return _start_date; }
			set { _start_date = value; }
		}
		private long _greatest_chips = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"greatest_chips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long greatest_chips
		{
			get { return _greatest_chips; }
			set { _greatest_chips = value; }
		}
		private int _pay_times = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pay_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pay_times
		{
			get { return _pay_times; }
			set { _pay_times = value; }
		}
		private double _pay_total = default(double);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pay_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double pay_total
		{
			get { return _pay_total; }
			set { _pay_total = value; }
		}
		private bool _is_del_adv = default(bool);
		/// <summary>
		/// A bool is written as a one-byte varint, 0 or 1. Since false is the DefaultValue, only
		/// true values ever appear on the wire for tag 8.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_del_adv", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_del_adv
		{
			get { return _is_del_adv; }
			set { _is_del_adv = value; }
		}
		private double _max_pay = default(double);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_pay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double max_pay
		{
			get { return _max_pay; }
			set { _max_pay = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags match no member here. It stays null until
		/// protobuf-net first needs to store such a field.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this while reading and writing. With createIfMissing false it may
		/// return null when no unknown field was kept. With true, the helper creates the extension
		/// object through the ref field so later calls share it.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Uses the same three tags and string types as EditUserInfoResp, so the bytes of one message
	/// can be parsed as the other without loss.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EditUserInfoReq")]
	public class EditUserInfoReq : global::ProtoBuf.IExtensible
	{
		public EditUserInfoReq() {}
		
		/// <summary>
		/// Setting name to "" sends nothing for tag 1, so an edit that clears the name produces the
		/// same bytes as an edit that leaves it out. The receiving side cannot tell these two cases
		/// apart from this message alone.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _avatar = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		private string _about = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"about", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string about
		{
			get { return _about; }
			set { _about = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Mirrors EditUserInfoReq tag for tag. Any change to a tag or a type here must be matched
	/// there to keep the two shapes interchangeable.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EditUserInfoResp")]
	public class EditUserInfoResp : global::ProtoBuf.IExtensible
	{
		public EditUserInfoResp() {}
		
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _avatar = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string avatar
		{
			get { return _avatar; }
			set { _avatar = value; }
		}
		private string _about = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"about", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string about
		{
			get { return _about; }
			set { _about = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// With is_watch_video false, nothing is written at all, so the serialized request is zero
	/// bytes long. A reader must accept an empty payload as a valid request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyBonusReq")]
	public class DailyBonusReq : global::ProtoBuf.IExtensible
	{
		public DailyBonusReq() {}
		
		private bool _is_watch_video = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_watch_video", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_watch_video
		{
			get { return _is_watch_video; }
			set { _is_watch_video = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyBonusResp")]
	public class DailyBonusResp : global::ProtoBuf.IExtensible
	{
		public DailyBonusResp() {}
		
		/// <summary>
		/// Tag 1 is written as key byte 0x08 plus a varint. A bonus_index of 0 is omitted and reads
		/// back as 0, so index 0 is indistinguishable from "not set".
		/// </summary>
		private int _bonus_index = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bonus_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bonus_index
		{
			get { return _bonus_index; }
			set { _bonus_index = value; }
		}
		private int _continue_days = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"continue_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int continue_days
		{
			get { return _continue_days; }
			set { _continue_days = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Has the same single tag and type as DailyBonusReq. The two messages therefore share a wire
	/// shape and can only be told apart by whatever framing carries them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyBonusCollectReq")]
	public class DailyBonusCollectReq : global::ProtoBuf.IExtensible
	{
		public DailyBonusCollectReq() {}
		
		private bool _is_watch_video = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_watch_video", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_watch_video
		{
			get { return _is_watch_video; }
			set { _is_watch_video = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// With index at 0 the serialized reply is empty, and a reader sees the same empty payload for
	/// index 0 and for an absent field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HourlyBonusSpinResp")]
	public class HourlyBonusSpinResp : global::ProtoBuf.IExtensible
	{
		public HourlyBonusSpinResp() {}
		
		private int _index = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Chip amounts are longs. Both peers must read tags 2 and 3 as 64-bit values, or large totals
	/// would be cut short on the narrower side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateChipsResp")]
	public class UpdateChipsResp : global::ProtoBuf.IExtensible
	{
		public UpdateChipsResp() {}
		
		private string _command = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"command", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string command
		{
			get { return _command; }
			set { _command = value; }
		}
		private long _changeChips = default(long);
		/// <summary>
		/// changeChips can be negative for a loss. Under TwosComplement, -5 is sign-extended and
		/// costs ten varint bytes after the key, while +5 costs one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"changeChips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long changeChips
		{
			get { return _changeChips; }
			set { _changeChips = value; }
		}
		private long _finalChips = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"finalChips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long finalChips
		{
			get { return _finalChips; }
			set { _finalChips = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateExpResp")]
	public class UpdateExpResp : global::ProtoBuf.IExtensible
	{
		public UpdateExpResp() {}
		
		/// <summary>
		/// isupgrade is only written when true. A reader that does not see tag 1 treats the update
		/// as no upgrade.
		/// </summary>
		private bool _isupgrade = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isupgrade", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isupgrade
		{
			get { return _isupgrade; }
			set { _isupgrade = value; }
		}
		/// <summary>
		/// exp, needexp and gamelevel are independent varint ints. Nothing here checks that exp
		/// stays below needexp; any such rule is left to the code that fills or reads them.
		/// </summary>
		private int _exp = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _needexp = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"needexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int needexp
		{
			get { return _needexp; }
			set { _needexp = value; }
		}
		private int _gamelevel = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gamelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gamelevel
		{
			get { return _gamelevel; }
			set { _gamelevel = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Has the same tag 1 and long type as DailyBonusCollectResp's left_time. The bytes of this
	/// message therefore parse as that one with mul left at 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HourlyBonusResp")]
	public class HourlyBonusResp : global::ProtoBuf.IExtensible
	{
		public HourlyBonusResp() {}
		
		private long _left_time = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyBonusCollectResp")]
	public class DailyBonusCollectResp : global::ProtoBuf.IExtensible
	{
		public DailyBonusCollectResp() {}
		
		private long _left_time = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		/// <summary>
		/// This double mul is a separate member from the int mul in JoinRoomResp. Each class
		/// defines its own field 2 or 20, and the names do not tie them together.
		/// </summary>
		private double _mul = default(double);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double mul
		{
			get { return _mul; }
			set { _mul = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Two longs under tags 1 and 2. When both are 0 the message serializes to zero bytes, and both
	/// values read back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BonusLeftTimeResp")]
	public class BonusLeftTimeResp : global::ProtoBuf.IExtensible
	{
		public BonusLeftTimeResp() {}
		
		private long _daily_left_time = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"daily_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long daily_left_time
		{
			get { return _daily_left_time; }
			set { _daily_left_time = value; }
		}
		private long _hourly_left_time = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hourly_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long hourly_left_time
		{
			get { return _hourly_left_time; }
			set { _hourly_left_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinRoomReq")]
	public class JoinRoomReq : global::ProtoBuf.IExtensible
	{
		public JoinRoomReq() {}
		
		private int _machine_id = default(int);
		/// <summary>
		/// machine_id 0 is not written, so a request for machine 0 looks on the wire exactly like a
		/// request that names no machine.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"machine_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int machine_id
		{
			get { return _machine_id; }
			set { _machine_id = value; }
		}
		
		/// <summary>
		/// The blank line above has no effect. Tag 2 is written as key byte 0x10 and then 0 or 1,
		/// and it is only present when true.
		/// </summary>
		private bool _is_default_machine = default(bool);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_default_machine", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_default_machine
		{
			get { return _is_default_machine; }
			set { _is_default_machine = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Members are declared in the order 1, 2, 5, 6, 7, 3, 8 and onward. Only the tag numbers
	/// matter for the wire, and new members need a number not yet used in this class.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"JoinRoomResp")]
	public class JoinRoomResp : global::ProtoBuf.IExtensible
	{
		public JoinRoomResp() {}
		
		/// <summary>
		/// A nested message is written length-delimited under tag 1 only when it is not null. When
		/// tag 1 arrives, protobuf-net builds a BetConfig and assigns it here, so a reply without
		/// it leaves bet_config null for the caller to check.
		/// </summary>
		private BetConfig _bet_config = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bet_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public BetConfig bet_config
		{
			get { return _bet_config; }
			set { _bet_config = value; }
		}
		private int _left_free_spin_number = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_free_spin_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_free_spin_number
		{
			get { return _left_free_spin_number; }
			set { _left_free_spin_number = value; }
		}
		private int _already_free_spin_number = default(int);
		/// <summary>
		/// Tag 5 is declared before tag 3 (win_sum, below). A peer matches fields by number, so
		/// this order in the source is free to differ from the wire order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"already_free_spin_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int already_free_spin_number
		{
			get { return _already_free_spin_number; }
			set { _already_free_spin_number = value; }
		}
		private int _bet_index = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bet_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bet_index
		{
			get { return _bet_index; }
			set { _bet_index = value; }
		}
		private int _line = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int line
		{
			get { return _line; }
			set { _line = value; }
		}
		private long _win_sum = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"win_sum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long win_sum
		{
			get { return _win_sum; }
			set { _win_sum = value; }
		}
		/// <summary>
		/// The list is readonly with a getter only. protobuf-net adds decoded items into this same
		/// instance, so deserializing into an object that already holds items appends to them
		/// rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<StripInfo> _strip_info = new global::System.Collections.Generic.List<StripInfo>();
		/// <summary>
		/// No IsPacked is set, so each StripInfo is written as its own length-delimited entry with
		/// tag 8. An empty list writes nothing, and the receiver's list stays empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"strip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<StripInfo> strip_info
		{
			get { return _strip_info; }
		}
	
		private int _feature_mode = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"feature_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int feature_mode
		{
			get { return _feature_mode; }
			set { _feature_mode = value; }
		}
		private long _origin_win_sum = default(long);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"origin_win_sum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long origin_win_sum
		{
			get { return _origin_win_sum; }
			set { _origin_win_sum = value; }
		}
		/// <summary>
		/// Repeated ints are unpacked here, so every element carries its own key. For example,
		/// sticky_list [1, 2] encodes as 0x58 0x01 0x58 0x02, because (11 &lt;&lt; 3) | 0 is 0x58.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _sticky_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(11, Name=@"sticky_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> sticky_list
		{
			get { return _sticky_list; }
		}
	
		/// <summary>
		/// Carried as an opaque string. This class places no format on its contents, so parsing it
		/// is up to the reader.
		/// </summary>
		private string _bonus_multiple = "";
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"bonus_multiple", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string bonus_multiple
		{
			get { return _bonus_multiple; }
			set { _bonus_multiple = value; }
		}
		/// <summary>
		/// Like bet_config, it is only sent when not null, and a reader that receives no tag 13
		/// sees null.
		/// </summary>
		private JackpotInfo _jackpot_info = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"jackpot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public JackpotInfo jackpot_info
		{
			get { return _jackpot_info; }
			set { _jackpot_info = value; }
		}
		private int _novice_level = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"novice_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int novice_level
		{
			get { return _novice_level; }
			set { _novice_level = value; }
		}
		private string _pay_table_values = "";
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pay_table_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string pay_table_values
		{
			get { return _pay_table_values; }
			set { _pay_table_values = value; }
		}
		/// <summary>
		/// From tag 16 on, the key needs two varint bytes, because (16 &lt;&lt; 3) = 128 no longer
		/// fits in seven bits. Each element of this unpacked list therefore costs two key bytes
		/// plus its value.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _strip_start_indexes = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(16, Name=@"strip_start_indexes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> strip_start_indexes
		{
			get { return _strip_start_indexes; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _wild_indexes = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(17, Name=@"wild_indexes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> wild_indexes
		{
			get { return _wild_indexes; }
		}
	
		/// <summary>
		/// The property name postion_list is also its wire Name. Renaming the C# property alone
		/// leaves the bytes unchanged, but changing the Name string alters the generated schema.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _postion_list = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(18, Name=@"postion_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> postion_list
		{
			get { return _postion_list; }
		}
	
		private int _el_count = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"el_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int el_count
		{
			get { return _el_count; }
			set { _el_count = value; }
		}
		/// <summary>
		/// This int mul under tag 20 is unrelated to the double mul in DailyBonusCollectResp. It is
		/// omitted when 0.
		/// </summary>
		private int _mul = default(int);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"mul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mul
		{
			get { return _mul; }
			set { _mul = value; }
		}
		private long _reward = default(long);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long reward
		{
			get { return _reward; }
			set { _reward = value; }
		}
		/// <summary>
		/// surplus, like the other scalars in this reply, is only present when nonzero, and it
		/// reads back as 0 otherwise.
		/// </summary>
		private int _surplus = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"surplus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int surplus
		{
			get { return _surplus; }
			set { _surplus = value; }
		}
		private readonly global::System.Collections.Generic.List<int> _wild_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(23, Name=@"wild_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> wild_times
		{
			get { return _wild_times; }
		}
	
		private int _chip_bonus_spin_num = default(int);
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"chip_bonus_spin_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chip_bonus_spin_num
		{
			get { return _chip_bonus_spin_num; }
			set { _chip_bonus_spin_num = value; }
		}
		private int _chip_bonus_left_spin_num = default(int);
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"chip_bonus_left_spin_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chip_bonus_left_spin_num
		{
			get { return _chip_bonus_left_spin_num; }
			set { _chip_bonus_left_spin_num = value; }
		}
		/// <summary>
		/// Each ChipInfo is written as a separate length-delimited entry. Its key (26 &lt;&lt; 3) |
		/// 2 = 210 exceeds 127, so every entry starts with two key bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ChipInfo> _chipInfo = new global::System.Collections.Generic.List<ChipInfo>();
		[global::ProtoBuf.ProtoMember(26, Name=@"chipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ChipInfo> chipInfo
		{
			get { return _chipInfo; }
		}
	
		/// <summary>
		/// Holds a nested reply message that is null unless tag 27 arrives. Callers must test for
		/// null before reading its members.
		/// </summary>
		private MammothMiniGameResp _mammoth_mini_game_resp = null;
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"mammoth_mini_game_resp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MammothMiniGameResp mammoth_mini_game_resp
		{
			get { return _mammoth_mini_game_resp; }
			set { _mammoth_mini_game_resp = value; }
		}
		/// <summary>
		/// Keeps tags this reply does not declare, so a peer with a longer schema can send extra
		/// fields without breaking the read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Declares only tags 3 and 4. A peer must use these same numbers, and reusing 1 or 2 here
	/// later would only be safe if no peer still sends data under them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BetConfig")]
	public class BetConfig : global::ProtoBuf.IExtensible
	{
		public BetConfig() {}
		
		/// <summary>
		/// The list is read-only and filled in wire order, so index positions in bet_option follow
		/// the order the sender wrote them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BetOption> _bet_option = new global::System.Collections.Generic.List<BetOption>();
		[global::ProtoBuf.ProtoMember(3, Name=@"bet_option", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BetOption> bet_option
		{
			get { return _bet_option; }
		}
	
		/// <summary>
		/// default_bet is a plain varint int and is omitted when 0. This class does not check
		/// whether the value matches an entry in bet_option.
		/// </summary>
		private int _default_bet = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"default_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int default_bet
		{
			get { return _default_bet; }
			set { _default_bet = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Two varint ints, each omitted at 0. A BetOption with bet and level both 0 is written as an
	/// empty nested message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BetOption")]
	public class BetOption : global::ProtoBuf.IExtensible
	{
		public BetOption() {}
		
		private int _bet = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bet
		{
			get { return _bet; }
			set { _bet = value; }
		}
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Holds two string lists, strip and novice_strip. Each element is written as its own
	/// length-delimited entry under tag 1 or 2, and the list keeps the order the sender used.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StripInfo")]
	public class StripInfo : global::ProtoBuf.IExtensible
	{
		public StripInfo() {}
		
		private readonly global::System.Collections.Generic.List<string> _strip = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(1, Name=@"strip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> strip
		{
			get { return _strip; }
		}
	
		/// <summary>
		/// Independent of strip above: the two lists may differ in length, and either may stay
		/// empty when its tag never appears.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _novice_strip = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"novice_strip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> novice_strip
		{
			get { return _novice_strip; }
		}
		/// <summary>
		/// Like the other classes, unknown tags read into StripInfo are kept here and written back
		/// out if the object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
