/*
 * Describes the state sent after joining a zone as one protobuf-net message: lists of MachineInfo
 * and BannerInfo entries, a nested UserInfo, and dozens of scalar counters, timers, flags and
 * strings. Each property is bound to a fixed field number, and the numbers, not the declaration
 * order, decide how the bytes are read, so members can be reordered in source but not renumbered
 * without breaking peers. Scalars and strings start at their declared defaults and are skipped on
 * write while they hold them. Repeated fields are get-only lists that the serializer fills in
 * place, and the extension object keeps unknown field numbers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"JoinZoneResp")]
    public class JoinZoneResp : IExtensible
    {
        /// <summary>
        /// Repeated field 1 has no setter, so protobuf-net reads through the getter and adds each
        /// decoded MachineInfo to this list; deserialising into an instance that already holds
        /// entries therefore appends rather than replaces. The readonly list is never null, so an
        /// empty list simply writes nothing.
        /// </summary>
        private readonly List<MachineInfo> _machine_info = new List<MachineInfo>();
        [ProtoMember(1, Name = @"machine_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MachineInfo> machine_info
        {
            get { return _machine_info; }
        }
        
        /// <summary>
        /// Repeated ints under field 3 with no packing option, so every element goes out as its own
        /// key-and-varint pair. An empty list writes no bytes and reads back empty, the same as an
        /// absent field.
        /// </summary>
        private readonly List<int> _daily_bonus = new List<int>();
        [ProtoMember(3, Name = @"daily_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> daily_bonus
        {
            get { return _daily_bonus; }
        }
        
        /// <summary>
        /// Field 8 sits between 3 and 4 in source, which has no effect on encoding because the wire
        /// uses the number. With TwosComplement a long becomes a plain varint, so a non-negative
        /// value like 300 takes two bytes while any negative value takes ten.
        /// </summary>
        private long _daily_bonus_left_time;
        [ProtoMember(8, IsRequired = false, Name = @"daily_bonus_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long daily_bonus_left_time
        {
            get { return _daily_bonus_left_time; }
            set { _daily_bonus_left_time = value; }
        }
        /// <summary>
        /// Zero is both the initial value and the declared default, so a cycle of 0 is never
        /// written, and a reader cannot tell a sent 0 from an unsent field.
        /// </summary>
        private int _hourly_bonus_cycle;
        [ProtoMember(4, IsRequired = false, Name = @"hourly_bonus_cycle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hourly_bonus_cycle
        {
            get { return _hourly_bonus_cycle; }
            set { _hourly_bonus_cycle = value; }
        }
        private long _hourly_bonus_left_time;
        [ProtoMember(5, IsRequired = false, Name = @"hourly_bonus_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long hourly_bonus_left_time
        {
            get { return _hourly_bonus_left_time; }
            set { _hourly_bonus_left_time = value; }
        }
        private int _hourly_bonus;
        [ProtoMember(6, IsRequired = false, Name = @"hourly_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hourly_bonus
        {
            get { return _hourly_bonus; }
            set { _hourly_bonus = value; }
        }
        /// <summary>
        /// Numbered 14 although declared next to fields 4 to 9; the number must stay as it is,
        /// since a peer decoding field 14 expects an int here.
        /// </summary>
        private int _hourly_bonus_count;
        [ProtoMember(14, IsRequired = false, Name = @"hourly_bonus_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int hourly_bonus_count
        {
            get { return _hourly_bonus_count; }
            set { _hourly_bonus_count = value; }
        }
        
        /// <summary>
        /// Repeated ints under field 9, separate from the scalar hourly_bonus in field 6. Like the
        /// other lists, it is filled by appending through the getter.
        /// </summary>
        private readonly List<int> _hourly_bonus_list = new List<int>();
        [ProtoMember(9, Name = @"hourly_bonus_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> hourly_bonus_list
        {
            get { return _hourly_bonus_list; }
        }
        
        /// <summary>
        /// Nested message under field 7, null until set or read. With a null default nothing is
        /// written while it is null, so code reading a decoded response must allow for null. When
        /// present, it is encoded as a length-prefixed UserInfo sub-message.
        /// </summary>
        private UserInfo _user_info = null;
        [ProtoMember(7, IsRequired = false, Name = @"user_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public UserInfo user_info
        {
            get { return _user_info; }
            set { _user_info = value; }
        }
        /// <summary>
        /// Stored as 64-bit, so a value above int range such as 3000000000 still round-trips,
        /// because field 10 is encoded here as a long varint.
        /// </summary>
        private long _chips;
        [ProtoMember(10, IsRequired = false, Name = @"chips", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long chips
        {
            get { return _chips; }
            set { _chips = value; }
        }
        /// <summary>
        /// exp and need_exp are independent int fields 11 and 12; this class keeps no relation
        /// between them, so any comparison such as exp &gt;= need_exp is left to the code that
        /// reads them.
        /// </summary>
        private int _exp;
        [ProtoMember(11, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _need_exp;
        [ProtoMember(12, IsRequired = false, Name = @"need_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int need_exp
        {
            get { return _need_exp; }
            set { _need_exp = value; }
        }
        private int _game_level;
        [ProtoMember(13, IsRequired = false, Name = @"game_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int game_level
        {
            get { return _game_level; }
            set { _game_level = value; }
        }
        /// <summary>
        /// Unlike most of the left-time members, this one and bankrupt_bonus_left_time are ints
        /// rather than longs, so values beyond int range cannot be carried in fields 15 and 16.
        /// </summary>
        private int _vedio_bonus_left_time;
        [ProtoMember(15, IsRequired = false, Name = @"vedio_bonus_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int vedio_bonus_left_time
        {
            get { return _vedio_bonus_left_time; }
            set { _vedio_bonus_left_time = value; }
        }
        private int _bankrupt_bonus_left_time;
        [ProtoMember(16, IsRequired = false, Name = @"bankrupt_bonus_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int bankrupt_bonus_left_time
        {
            get { return _bankrupt_bonus_left_time; }
            set { _bankrupt_bonus_left_time = value; }
        }
        private int _facebook_binding_bonus;
        [ProtoMember(17, IsRequired = false, Name = @"facebook_binding_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int facebook_binding_bonus
        {
            get { return _facebook_binding_bonus; }
            set { _facebook_binding_bonus = value; }
        }
        private int _bankrupt_bonus;
        [ProtoMember(18, IsRequired = false, Name = @"bankrupt_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int bankrupt_bonus
        {
            get { return _bankrupt_bonus; }
            set { _bankrupt_bonus = value; }
        }
        /// <summary>
        /// Initialised to match its DefaultValue, so a response without field 19 leaves this at its
        /// initial value instead of null.
        /// </summary>
        private string _email = "";
        [ProtoMember(19, IsRequired = false, Name = @"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        private string _sns_user_id = "";
        [ProtoMember(20, IsRequired = false, Name = @"sns_user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string sns_user_id
        {
            get { return _sns_user_id; }
            set { _sns_user_id = value; }
        }
        /// <summary>
        /// Bools use the default format, a varint 0 or 1; false equals the declared default and is
        /// omitted, so only true produces bytes for this field.
        /// </summary>
        private bool _is_new_user;
        [ProtoMember(21, IsRequired = false, Name = @"is_new_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool is_new_user
        {
            get { return _is_new_user; }
            set { _is_new_user = value; }
        }
        private int _rate_bonus;
        [ProtoMember(22, IsRequired = false, Name = @"rate_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int rate_bonus
        {
            get { return _rate_bonus; }
            set { _rate_bonus = value; }
        }
        private int _email_bonus;
        [ProtoMember(23, IsRequired = false, Name = @"email_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int email_bonus
        {
            get { return _email_bonus; }
            set { _email_bonus = value; }
        }
        private int _vedio_bonus;
        [ProtoMember(24, IsRequired = false, Name = @"vedio_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int vedio_bonus
        {
            get { return _vedio_bonus; }
            set { _vedio_bonus = value; }
        }
        /// <summary>
        /// For field 25 the key is 25 * 8 + 0 = 200, which needs two varint bytes, so a true flag
        /// costs three bytes in total and false costs none.
        /// </summary>
        private bool _FB_event_open;
        [ProtoMember(25, IsRequired = false, Name = @"FB_event_open", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool FB_event_open
        {
            get { return _FB_event_open; }
            set { _FB_event_open = value; }
        }
        private long _vedio_bonus_left_count;
        [ProtoMember(26, IsRequired = false, Name = @"vedio_bonus_left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long vedio_bonus_left_count
        {
            get { return _vedio_bonus_left_count; }
            set { _vedio_bonus_left_count = value; }
        }
        private int _promotion_ads_count;
        [ProtoMember(27, IsRequired = false, Name = @"promotion_ads_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int promotion_ads_count
        {
            get { return _promotion_ads_count; }
            set { _promotion_ads_count = value; }
        }
        private long _word_puzzle_left_time;
        [ProtoMember(28, IsRequired = false, Name = @"word_puzzle_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long word_puzzle_left_time
        {
            get { return _word_puzzle_left_time; }
            set { _word_puzzle_left_time = value; }
        }
        private int _sys_version;
        [ProtoMember(29, IsRequired = false, Name = @"sys_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int sys_version
        {
            get { return _sys_version; }
            set { _sys_version = value; }
        }
        private long _winner_challenge_left_time;
        [ProtoMember(30, IsRequired = false, Name = @"winner_challenge_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long winner_challenge_left_time
        {
            get { return _winner_challenge_left_time; }
            set { _winner_challenge_left_time = value; }
        }
        private long _challenge_left_time;
        [ProtoMember(31, IsRequired = false, Name = @"challenge_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long challenge_left_time
        {
            get { return _challenge_left_time; }
            set { _challenge_left_time = value; }
        }
        
        /// <summary>
        /// Repeated field 32 of ints. The getter-only list means a caller fills it with Add rather
        /// than assigning a new list, and the serializer does the same on read.
        /// </summary>
        private readonly List<int> _user_rated_machines = new List<int>();
        [ProtoMember(32, Name = @"user_rated_machines", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> user_rated_machines
        {
            get { return _user_rated_machines; }
        }
        
        private long _hourly_bonus_double_left_time;
        [ProtoMember(33, IsRequired = false, Name = @"hourly_bonus_double_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long hourly_bonus_double_left_time
        {
            get { return _hourly_bonus_double_left_time; }
            set { _hourly_bonus_double_left_time = value; }
        }
        private long _free_gift_lottery_left_time;
        [ProtoMember(34, IsRequired = false, Name = @"free_gift_lottery_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long free_gift_lottery_left_time
        {
            get { return _free_gift_lottery_left_time; }
            set { _free_gift_lottery_left_time = value; }
        }
        private bool _is_collect_lottery;
        [ProtoMember(35, IsRequired = false, Name = @"is_collect_lottery", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool is_collect_lottery
        {
            get { return _is_collect_lottery; }
            set { _is_collect_lottery = value; }
        }
        /// <summary>
        /// copper_num, silver_num and gold_num are three independent long counters in fields 36 to
        /// 38; the class does no conversion or totalling between them.
        /// </summary>
        private long _copper_num;
        [ProtoMember(36, IsRequired = false, Name = @"copper_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long copper_num
        {
            get { return _copper_num; }
            set { _copper_num = value; }
        }
        private long _silver_num;
        [ProtoMember(37, IsRequired = false, Name = @"silver_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long silver_num
        {
            get { return _silver_num; }
            set { _silver_num = value; }
        }
        private long _gold_num;
        [ProtoMember(38, IsRequired = false, Name = @"gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long gold_num
        {
            get { return _gold_num; }
            set { _gold_num = value; }
        }
        /// <summary>
        /// Separate from is_collect_lottery in field 35; the two flags are distinct fields, and
        /// nothing here keeps them consistent.
        /// </summary>
        private bool _is_lottery;
        [ProtoMember(39, IsRequired = false, Name = @"is_lottery", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool is_lottery
        {
            get { return _is_lottery; }
            set { _is_lottery = value; }
        }
        private long _holiday_gift_left_time;
        [ProtoMember(40, IsRequired = false, Name = @"holiday_gift_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long holiday_gift_left_time
        {
            get { return _holiday_gift_left_time; }
            set { _holiday_gift_left_time = value; }
        }
        private string _holiday_gift_url = "";
        [ProtoMember(41, IsRequired = false, Name = @"holiday_gift_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string holiday_gift_url
        {
            get { return _holiday_gift_url; }
            set { _holiday_gift_url = value; }
        }
        private int _holiday_gift_model;
        [ProtoMember(42, IsRequired = false, Name = @"holiday_gift_model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int holiday_gift_model
        {
            get { return _holiday_gift_model; }
            set { _holiday_gift_model = value; }
        }
        
        /// <summary>
        /// Repeated BannerInfo messages under field 43, each written as its own length-prefixed
        /// entry. List order is kept on the wire, so index 0 here is the first entry decoded.
        /// </summary>
        private readonly List<BannerInfo> _banner_info = new List<BannerInfo>();
        [ProtoMember(43, Name = @"banner_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BannerInfo> banner_info
        {
            get { return _banner_info; }
        }
        
        private int _continue_days;
        [ProtoMember(44, IsRequired = false, Name = @"continue_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int continue_days
        {
            get { return _continue_days; }
            set { _continue_days = value; }
        }
        private double _holiday_price;
        [ProtoMember(45, IsRequired = false, Name = @"holiday_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(double))]
        public double holiday_price
        {
            get { return _holiday_price; }
            set { _holiday_price = value; }
        }
        private int _holiday_interval_days;
        [ProtoMember(46, IsRequired = false, Name = @"holiday_interval_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int holiday_interval_days
        {
            get { return _holiday_interval_days; }
            set { _holiday_interval_days = value; }
        }
        /// <summary>
        /// Plain int field 47. Nothing in this class checks it against the ids in machine_info, so
        /// any such check falls to the caller.
        /// </summary>
        private int _guide_machine_id;
        [ProtoMember(47, IsRequired = false, Name = @"guide_machine_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int guide_machine_id
        {
            get { return _guide_machine_id; }
            set { _guide_machine_id = value; }
        }
        private string _guide_machine_url = "";
        [ProtoMember(48, IsRequired = false, Name = @"guide_machine_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string guide_machine_url
        {
            get { return _guide_machine_url; }
            set { _guide_machine_url = value; }
        }
        private long _tournament_left_time;
        [ProtoMember(49, IsRequired = false, Name = @"tournament_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long tournament_left_time
        {
            get { return _tournament_left_time; }
            set { _tournament_left_time = value; }
        }
        private bool _isRedeem;
        [ProtoMember(50, IsRequired = false, Name = @"isRedeem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool isRedeem
        {
            get { return _isRedeem; }
            set { _isRedeem = value; }
        }
        private int _broken_left;
        [ProtoMember(51, IsRequired = false, Name = @"broken_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int broken_left
        {
            get { return _broken_left; }
            set { _broken_left = value; }
        }
        /// <summary>
        /// Last declared field, number 52. A new member needs a number not already used here, for
        /// instance 53, because reusing one would make peers decode it as the old field.
        /// </summary>
        private bool _exchange_first_machine;
        [ProtoMember(52, IsRequired = false, Name = @"exchange_first_machine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(bool))]
        public bool exchange_first_machine
        {
            get { return _exchange_first_machine; }
            set { _exchange_first_machine = value; }
        }
        /// <summary>
        /// Holds field numbers this contract does not declare, such as 2, so they survive a read
        /// and re-write. GetExtensionObject creates it lazily only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
