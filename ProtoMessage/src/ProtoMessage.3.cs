/*
 * Declares protobuf-net message contracts, request and response payloads that a serializer reads
 * and writes purely from their attributes. Each class is a passive data holder: a private backing
 * field per member, a public property tagged with a ProtoMember number, and an extension slot that
 * keeps unrecognized fields. No class calls another; the serializer writes each member under its
 * number and reads values back into the same properties. Scalars equal to their DefaultValue are
 * left off the wire, and the field initializers match those defaults, so an absent field reads
 * back as 0 or an empty string. List members are get-only and filled in place during reading.
 */
using System;    
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace ProtoMessage
{

    /// <summary>
    /// Carries a single count. With the value at 0 nothing is written for the field, so an
    /// all-default instance produces an empty body apart from any retained extension data.
    /// </summary>
    [Serializable, ProtoContract(Name="UpdateInboxNumResp")]
    public class UpdateInboxNumResp : IExtensible
    {
        /// <summary>
        /// Starts at 0, matching the DefaultValue below. When the field is absent from the input,
        /// the reader leaves this value untouched, so the initializer and the attribute must stay
        /// equal.
        /// </summary>
        private int _inbox_num;
        /// <summary>
        /// Tag 1 is the wire identity of this member: renaming the property does not affect the
        /// bytes, but renumbering does. TwosComplement writes a plain varint, so 5 takes one byte
        /// and 300 takes two (0xAC 0x02). A negative int takes ten bytes because it is
        /// sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="inbox_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int inbox_num
        {
            get { return _inbox_num; }
            set { _inbox_num = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so they can be
        /// written back out when the same instance is serialized again. It stays null until
        /// something asks for it to be created.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation used by the serializer. With createIfMissing false it
        /// can return null. With true it creates the store on first use and keeps it in
        /// extensionObject through the ref argument.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response with a long, an int and a string at tags 1 to 3. All three are optional on the
    /// wire, and each is skipped when it holds its default.
    /// </summary>
    [Serializable, ProtoContract(Name="UpdateLotteryTicketResp")]
    public class UpdateLotteryTicketResp : IExtensible
    {
        private long _final_ticket;
        private int _lottery_type;
        /// <summary>
        /// Initialized to the empty string so that an omitted field reads back as "" rather than
        /// null, in line with DefaultValue(""). The setter stores whatever it is given, including
        /// null, and a null string is not written.
        /// </summary>
        private string _get_lottery_cmd = "";
        /// <summary>
        /// A long encoded as a varint carrying seven bits per byte. Values up to 127 take one byte,
        /// while 2^31 needs 32 bits and so takes five bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="final_ticket", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long final_ticket
        {
            get { return _final_ticket; }
            set { _final_ticket = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="lottery_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lottery_type
        {
            get { return _lottery_type; }
            set { _lottery_type = value; }
        }
        /// <summary>
        /// DataFormat.Default on a string means a length-prefixed UTF-8 field: "abc" becomes a key
        /// byte, a length byte of 3, then the three character bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="get_lottery_cmd", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string get_lottery_cmd
        {
            get { return _get_lottery_cmd; }
            set { _get_lottery_cmd = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request with two ints at tags 1 and 2. Because both default to 0, a request with both at 0
    /// carries no field bytes at all.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayLotteryReq")]
    public class PlayLotteryReq : IExtensible
    {
        private int _lottery_id;
        private int _test_index;
        [ProtoMember(1, IsRequired = false, Name="lottery_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lottery_id
        {
            get { return _lottery_id; }
            set { _lottery_id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="test_index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int test_index
        {
            get { return _test_index; }
            set { _test_index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response with six independently optional int fields. Because a 0 is never written, a reader
    /// cannot tell a field sent as 0 from one that was omitted.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayLotteryResp")]
    public class PlayLotteryResp : IExtensible
    {
        private int _lottery_id;
        private int _index;
        private int _reward_type;
        private int _reward_num;
        private int _collect_num;
        private int _reel;
        /// <summary>
        /// Tags 1 to 6 all fall below 16, so each field key fits in one byte. For example, tag 6
        /// with the varint wire type gives (6 &lt;&lt; 3) | 0 = 48.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="lottery_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lottery_id
        {
            get { return _lottery_id; }
            set { _lottery_id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [ProtoMember(3, IsRequired = false, Name="reward_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }
        [ProtoMember(4, IsRequired = false, Name="reward_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reward_num
        {
            get { return _reward_num; }
            set { _reward_num = value; }
        }
        [ProtoMember(5, IsRequired = false, Name="collect_num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int collect_num
        {
            get { return _collect_num; }
            set { _collect_num = value; }
        }
        [ProtoMember(6, IsRequired = false, Name="reel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reel
        {
            get { return _reel; }
            set { _reel = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying one int at tag 1. The response class below declares a member with the same
    /// name at the same tag number, but the two messages are encoded independently.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimFragmentReq")]
    public class ClaimFragmentReq : IExtensible
    {
        private int _fragment_id;
        [ProtoMember(1, IsRequired = false, Name="fragment_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fragment_id
        {
            get { return _fragment_id; }
            set { _fragment_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Mixes scalar members with a repeated member at tag 3. Only the tag numbers matter on the
    /// wire, not the order in which the backing fields are declared.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimFragmentResp")]
    public class ClaimFragmentResp : IExtensible
    {
        private int _fragment_id;
        private long _reward;
        /// <summary>
        /// Created once and never reassigned, so positions never returns null. Readonly fixes the
        /// reference while the serializer adds elements to the list.
        /// </summary>
        private readonly List<int> _positions = new List<int>();
        private int _num;
        [ProtoMember(1, IsRequired = false, Name="fragment_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fragment_id
        {
            get { return _fragment_id; }
            set { _fragment_id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="reward", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        /// <summary>
        /// No IsPacked setting, so each element is written with its own key. The list [1, 2]
        /// becomes four bytes, a one-byte key (24) and a one-byte value per entry. An empty list
        /// writes nothing and reads back as an empty list. No DefaultValue applies to a list.
        /// </summary>
        [ProtoMember(3, Name="positions", DataFormat = DataFormat.TwosComplement)]
        public List<int> positions
        {
            // Get-only: callers add to or clear the returned list instead of assigning a new one.
            // Deserializing into an existing instance appends to whatever the list already holds.
            get { return _positions; }
        }
        
        /// <summary>
        /// Tag 4 follows the repeated member. Fields may arrive in any order, because the reader
        /// matches each one by its number.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name="num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Single long at tag 1. A value of 0 produces an empty message body.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimFreeGiftLotteryResp")]
    public class ClaimFreeGiftLotteryResp : IExtensible
    {
        /// <summary>
        /// As a long, this value covers the range beyond int. A negative value costs ten bytes on
        /// the wire, just as with int.
        /// </summary>
        private long _left_time;
        [ProtoMember(1, IsRequired = false, Name="left_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response with two ints and a string. Member names such as num, type and desc also appear in
    /// other classes here, but tag numbers are scoped to each message, so these do not interact.
    /// </summary>
    [Serializable, ProtoContract(Name="UpdateUserAddRewardResp")]
    public class UpdateUserAddRewardResp : IExtensible
    {
        private int _num;
        private int _type;
        /// <summary>
        /// Starts as "" to agree with DefaultValue("") on tag 3. If the two ever differed, an
        /// omitted field would read back differently from the value the writer held.
        /// </summary>
        private string _desc = "";
        [ProtoMember(1, IsRequired = false, Name="num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(3, IsRequired = false, Name="desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Flat configuration message with 32 optional members, tags 1 to 32 with no gaps: doubles,
    /// ints and a single string. Any member left at 0 or "" is not sent and reads back as that same
    /// default.
    /// </summary>
    [Serializable, ProtoContract(Name="GetUserAdvConfigResp")]
    public class GetUserAdvConfigResp : IExtensible
    {
        /// <summary>
        /// Backing fields are declared in tag order and all start at their type defaults. That
        /// starting value is what an absent tag reads back as.
        /// </summary>
        private double _no_pay_suc_close_store;
        private double _del_adv_sale;
        private double _receive_houly_bonus;
        private double _spin_sale;
        private double _big_win_sale;
        private double _room_to_zone1;
        private double _room_to_zone2;
        private double _room_to_zone3;
        private double _room_to_zone4;
        private double _no_pay_close_store;
        private double _no_pay_close_discount;
        private int _open_level1;
        private int _open_level2;
        private int _excite_cooldown;
        private int _excite_everyday_times;
        private int _interstitial_cooldown;
        private int _interstitial_everyday_times;
        private int _no_pay_register_day1;
        private int _no_pay_register_day2;
        private int _even_number_level;
        private int _register_day;
        private int _spin_sale_times;
        private int _initial_chpis;
        private int _default_bet;
        private double _big_win_chance;
        private int _big_win_video_count;
        private double _daily_bonus_no_video;
        private double _big_win_video_cooldown;
        private int _next_spin_bonus;
        private int _inbox_excite_cooldown;
        private string _betrule = "";
        private int _broken_bonus_level;
        /// <summary>
        /// Tag 1 of 32. The numbers, not the property names or their order in the file, identify
        /// each value on the wire, so a new member needs an unused number such as 33.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="no_pay_suc_close_store", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double no_pay_suc_close_store
        {
            get { return _no_pay_suc_close_store; }
            set { _no_pay_suc_close_store = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="del_adv_sale", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double del_adv_sale
        {
            get { return _del_adv_sale; }
            set { _del_adv_sale = value; }
        }
        [ProtoMember(3, IsRequired = false, Name="receive_houly_bonus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double receive_houly_bonus
        {
            get { return _receive_houly_bonus; }
            set { _receive_houly_bonus = value; }
        }
        [ProtoMember(4, IsRequired = false, Name="spin_sale", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double spin_sale
        {
            get { return _spin_sale; }
            set { _spin_sale = value; }
        }
        [ProtoMember(5, IsRequired = false, Name="big_win_sale", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double big_win_sale
        {
            get { return _big_win_sale; }
            set { _big_win_sale = value; }
        }
        [ProtoMember(6, IsRequired = false, Name="room_to_zone1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double room_to_zone1
        {
            get { return _room_to_zone1; }
            set { _room_to_zone1 = value; }
        }
        [ProtoMember(7, IsRequired = false, Name="room_to_zone2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double room_to_zone2
        {
            get { return _room_to_zone2; }
            set { _room_to_zone2 = value; }
        }
        [ProtoMember(8, IsRequired = false, Name="room_to_zone3", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double room_to_zone3
        {
            get { return _room_to_zone3; }
            set { _room_to_zone3 = value; }
        }
        [ProtoMember(9, IsRequired = false, Name="room_to_zone4", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double room_to_zone4
        {
            get { return _room_to_zone4; }
            set { _room_to_zone4 = value; }
        }
        [ProtoMember(10, IsRequired = false, Name="no_pay_close_store", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double no_pay_close_store
        {
            get { return _no_pay_close_store; }
            set { _no_pay_close_store = value; }
        }
        [ProtoMember(11, IsRequired = false, Name="no_pay_close_discount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double no_pay_close_discount
        {
            get { return _no_pay_close_discount; }
            set { _no_pay_close_discount = value; }
        }
        /// <summary>
        /// First int member. Ints and doubles use different wire types, so changing a member
        /// between int and double means data written before the change no longer reads as the same
        /// value.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name="open_level1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int open_level1
        {
            get { return _open_level1; }
            set { _open_level1 = value; }
        }
        [ProtoMember(13, IsRequired = false, Name="open_level2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int open_level2
        {
            get { return _open_level2; }
            set { _open_level2 = value; }
        }
        [ProtoMember(14, IsRequired = false, Name="excite_cooldown", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int excite_cooldown
        {
            get { return _excite_cooldown; }
            set { _excite_cooldown = value; }
        }
        [ProtoMember(15, IsRequired = false, Name="excite_everyday_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int excite_everyday_times
        {
            get { return _excite_everyday_times; }
            set { _excite_everyday_times = value; }
        }
        /// <summary>
        /// From tag 16 onward each key needs two bytes: (16 &lt;&lt; 3) | 0 = 128, which as a
        /// varint is 0x80 0x01. Tags 1 to 15 fit in a single key byte.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name="interstitial_cooldown", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int interstitial_cooldown
        {
            get { return _interstitial_cooldown; }
            set { _interstitial_cooldown = value; }
        }
        [ProtoMember(17, IsRequired = false, Name="interstitial_everyday_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int interstitial_everyday_times
        {
            get { return _interstitial_everyday_times; }
            set { _interstitial_everyday_times = value; }
        }
        [ProtoMember(18, IsRequired = false, Name="no_pay_register_day1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int no_pay_register_day1
        {
            get { return _no_pay_register_day1; }
            set { _no_pay_register_day1 = value; }
        }
        [ProtoMember(19, IsRequired = false, Name="no_pay_register_day2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int no_pay_register_day2
        {
            get { return _no_pay_register_day2; }
            set { _no_pay_register_day2 = value; }
        }
        [ProtoMember(20, IsRequired = false, Name="even_number_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int even_number_level
        {
            get { return _even_number_level; }
            set { _even_number_level = value; }
        }
        [ProtoMember(21, IsRequired = false, Name="register_day", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int register_day
        {
            get { return _register_day; }
            set { _register_day = value; }
        }
        [ProtoMember(22, IsRequired = false, Name="spin_sale_times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spin_sale_times
        {
            get { return _spin_sale_times; }
            set { _spin_sale_times = value; }
        }
        [ProtoMember(23, IsRequired = false, Name="initial_chpis", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int initial_chpis
        {
            get { return _initial_chpis; }
            set { _initial_chpis = value; }
        }
        [ProtoMember(24, IsRequired = false, Name="default_bet", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int default_bet
        {
            get { return _default_bet; }
            set { _default_bet = value; }
        }
        [ProtoMember(25, IsRequired = false, Name="big_win_chance", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double big_win_chance
        {
            get { return _big_win_chance; }
            set { _big_win_chance = value; }
        }
        [ProtoMember(26, IsRequired = false, Name="big_win_video_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int big_win_video_count
        {
            get { return _big_win_video_count; }
            set { _big_win_video_count = value; }
        }
        [ProtoMember(27, IsRequired = false, Name="daily_bonus_no_video", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double daily_bonus_no_video
        {
            get { return _daily_bonus_no_video; }
            set { _daily_bonus_no_video = value; }
        }
        [ProtoMember(28, IsRequired = false, Name="big_win_video_cooldown", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double big_win_video_cooldown
        {
            get { return _big_win_video_cooldown; }
            set { _big_win_video_cooldown = value; }
        }
        [ProtoMember(29, IsRequired = false, Name="next_spin_bonus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int next_spin_bonus
        {
            get { return _next_spin_bonus; }
            set { _next_spin_bonus = value; }
        }
        [ProtoMember(30, IsRequired = false, Name="inbox_excite_cooldown", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int inbox_excite_cooldown
        {
            get { return _inbox_excite_cooldown; }
            set { _inbox_excite_cooldown = value; }
        }
        /// <summary>
        /// The only string in this message, at tag 31. It is written length-prefixed and left out
        /// entirely when empty.
        /// </summary>
        [ProtoMember(31, IsRequired = false, Name="betrule", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string betrule
        {
            get { return _betrule; }
            set { _betrule = value; }
        }
        /// <summary>
        /// Highest tag, 32. Its key is (32 &lt;&lt; 3) | 0 = 256, which again takes two bytes, 0x80
        /// 0x02.
        /// </summary>
        [ProtoMember(32, IsRequired = false, Name="broken_bonus_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int broken_bonus_level
        {
            get { return _broken_bonus_level; }
            set { _broken_bonus_level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only two repeated members, an int list at tag 1 and a double list at tag 2. An
    /// instance with both lists empty serializes to nothing.
    /// </summary>
    [Serializable, ProtoContract(Name="GetRebuyConfigResp")]
    public class GetRebuyConfigResp : IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the property never returns null and reading fills this
        /// same list instance.
        /// </summary>
        private readonly List<int> _positions = new List<int>();
        [ProtoMember(1, Name="positions", DataFormat = DataFormat.TwosComplement)]
        public List<int> positions
        {
            get { return _positions; }
        }
        
        /// <summary>
        /// Like positions, this list has no DefaultValue and no packing option, so each entry is
        /// written with its own key. The two lists are read independently, and nothing in this
        /// class ties their lengths together.
        /// </summary>
        private readonly List<double> _multiples = new List<double>();
        [ProtoMember(2, Name="multiples", DataFormat = DataFormat.TwosComplement)]
        public List<double> multiples
        {
            get { return _multiples; }
        }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request carrying one long at tag 1. A value of 0 gives an empty body.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayRebuyReq")]
    public class PlayRebuyReq : IExtensible
    {
        /// <summary>
        /// The wire format accepts the full signed 64-bit range here, with negative values taking
        /// ten bytes.
        /// </summary>
        private long _chips;
        [ProtoMember(1, IsRequired = false, Name="chips", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long chips
        {
            get { return _chips; }
            set { _chips = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response of a double, an int and a long at tags 1 to 3. Each is optional and omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayRebuyResp")]
    public class PlayRebuyResp : IExtensible
    {
        private double _mul;
        private int _position;
        private long _win;
        [ProtoMember(1, IsRequired = false, Name="mul", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(double))]
        public double mul
        {
            get { return _mul; }
            set { _mul = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Long at tag 3. For example, 1,000,000 needs 20 bits and therefore takes three varint
        /// bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="win", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long win
        {
            get { return _win; }
            set { _win = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request with an int, a long and another int. The long at tag 2 gives win a wider range than
    /// the ints on either side of it.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimVideoOtherBonusReq")]
    public class ClaimVideoOtherBonusReq : IExtensible
    {
        private int _type;
        private long _win;
        private int _reward_type;
        [ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [ProtoMember(2, IsRequired = false, Name="win", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long win
        {
            get { return _win; }
            set { _win = value; }
        }
        [ProtoMember(3, IsRequired = false, Name="reward_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response with one long at tag 1, omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimVideoOtherBonusResp")]
    public class ClaimVideoOtherBonusResp : IExtensible
    {
        private long _other_win;
        [ProtoMember(1, IsRequired = false, Name="other_win", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long other_win
        {
            get { return _other_win; }
            set { _other_win = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Request carrying one string at tag 1. An empty code produces an empty body, which the reader
    /// turns back into "" through the field initializer.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimRedeemReq")]
    public class ClaimRedeemReq : IExtensible
    {
        private string _redeem_code = "";
        [ProtoMember(1, IsRequired = false, Name="redeem_code", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string redeem_code
        {
            get { return _redeem_code; }
            set { _redeem_code = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Response holding one string at tag 1, initialized and defaulted to "" like the request above
    /// it.
    /// </summary>
    [Serializable, ProtoContract(Name="ClaimRedeemResp")]
    public class ClaimRedeemResp : IExtensible
    {
        private string _desc = "";
        [ProtoMember(1, IsRequired = false, Name="desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Same extension pattern as the other classes: the store is passed by ref so it can be
        /// created lazily and then kept on this instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
