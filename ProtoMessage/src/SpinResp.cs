/*
 * Declares a protobuf-net contract that mixes scalar fields and repeated lists, with tags from 1
 * to 31 except 2 and 9, which no member maps. Scalars live in private fields declared together at
 * the top and are exposed through get/set properties. Lists are readonly fields exposed by getters
 * only, so callers fill them with Add and a reader appends into them. The nested lists use
 * LinePay, BonusInfo and ChipInfo. Zero, false and empty-list values are not written, so on a
 * fresh instance any absent field stays at its default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpinResp")]
    public class SpinResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// These are the backing fields for the scalar properties. Their declaration order is
        /// independent of the tags assigned below.
        /// </summary>
        private long _win_sum = default(long);
        private int _scatter_win = default(int);
        private int _free_spin_num = default(int);
        private int _jackpot_line = default(int);
        private int _big_win = default(int);
        private int _feature_mode = default(int);
        private int _bonus = default(int);
        private int _user_type = default(int);
        private long _tournament_win = default(long);
        private int _el_count = default(int);
        private int _left_free_spin_num = default(int);
        private bool _is_double_win = default(bool);
        private int _chip_bonus_spin_num = default(int);
        private int _chip_bonus_left_spin_num = default(int);
        private int _wild_multiplier = default(int);
        private int _jackpot_type = default(int);
        /// <summary>
        /// A repeated int list at tag 1, unpacked, so each element carries its own key. Because the
        /// field is readonly and only the getter is exposed, reusing an instance for another
        /// message needs Clear first; otherwise reading merges onto the old entries.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _element = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"element", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> element
        {
            get { return _element; }
        }
  
        /// <summary>
        /// The tag numbers go from 1 straight to 3 here. An incoming tag 2 matches nothing and ends
        /// up in the extension object, while each LinePay is written as a length-delimited
        /// submessage.
        /// </summary>
        private readonly System.Collections.Generic.List<LinePay> _line_pay = new System.Collections.Generic.List<LinePay>();
        [global::ProtoBuf.ProtoMember(3, Name=@"line_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<LinePay> line_pay
        {
            get { return _line_pay; }
        }
  
        /// <summary>
        /// win_sum is a long at tag 4, so totals up to 2^63-1 fit, and a zero costs nothing on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"win_sum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long win_sum
        {
            get { return _win_sum; }
            set { _win_sum = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scatter_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int scatter_win
        {
            get { return _scatter_win; }
            set { _scatter_win = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"free_spin_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int free_spin_num
        {
            get { return _free_spin_num; }
            set { _free_spin_num = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"jackpot_line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int jackpot_line
        {
            get { return _jackpot_line; }
            set { _jackpot_line = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"big_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int big_win
        {
            get { return _big_win; }
            set { _big_win = value; }
        }

        /// <summary>
        /// strip_start_indexes jumps to tag 10, leaving tag 9 unmapped. Like the other lists, each
        /// element is written under its own key.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _strip_start_indexes = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(10, Name=@"strip_start_indexes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> strip_start_indexes
        {
            get { return _strip_start_indexes; }
        }
  
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"feature_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int feature_mode
        {
            get { return _feature_mode; }
            set { _feature_mode = value; }
        }
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bonus
        {
            get { return _bonus; }
            set { _bonus = value; }
        }
        /// <summary>
        /// bonusInfo is a list of nested BonusInfo messages. The class enforces no link between
        /// this list and the bonus int at tag 12.
        /// </summary>
        private readonly System.Collections.Generic.List<BonusInfo> _bonusInfo = new System.Collections.Generic.List<BonusInfo>();
        [global::ProtoBuf.ProtoMember(13, Name=@"bonusInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BonusInfo> bonusInfo
        {
            get { return _bonusInfo; }
        }
  
        /// <summary>
        /// jackpot_value holds longs, each written as its own varint under tag 14. An empty list
        /// contributes no bytes.
        /// </summary>
        private readonly System.Collections.Generic.List<long> _jackpot_value = new System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(14, Name=@"jackpot_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> jackpot_value
        {
            get { return _jackpot_value; }
        }
  
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"user_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int user_type
        {
            get { return _user_type; }
            set { _user_type = value; }
        }
        /// <summary>
        /// iceIndexes and iceMultiplier are independent lists at tags 16 and 17. Nothing here
        /// checks that their lengths match, so any pairing by position depends on the code that
        /// fills them.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _iceIndexes = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(16, Name=@"iceIndexes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> iceIndexes
        {
            get { return _iceIndexes; }
        }
  
        private readonly System.Collections.Generic.List<int> _iceMultiplier = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(17, Name=@"iceMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> iceMultiplier
        {
            get { return _iceMultiplier; }
        }
  
        /// <summary>
        /// golden_wild_multipliers, wild_indexes, sticky_list and wild_times, at tags 18, 19, 20
        /// and 23, are likewise plain int lists. The class enforces no relation between their
        /// lengths.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _golden_wild_multipliers = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(18, Name=@"golden_wild_multipliers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> golden_wild_multipliers
        {
            get { return _golden_wild_multipliers; }
        }
  
        private readonly System.Collections.Generic.List<int> _wild_indexes = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(19, Name=@"wild_indexes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> wild_indexes
        {
            get { return _wild_indexes; }
        }
  
        private readonly System.Collections.Generic.List<int> _sticky_list = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(20, Name=@"sticky_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> sticky_list
        {
            get { return _sticky_list; }
        }
  
        /// <summary>
        /// tournament_win is a long, like win_sum, while the other counters are ints and are
        /// limited to the 32-bit range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"tournament_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long tournament_win
        {
            get { return _tournament_win; }
            set { _tournament_win = value; }
        }
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"el_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int el_count
        {
            get { return _el_count; }
            set { _el_count = value; }
        }
        private readonly System.Collections.Generic.List<int> _wild_times = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(23, Name=@"wild_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> wild_times
        {
            get { return _wild_times; }
        }
  
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"left_free_spin_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int left_free_spin_num
        {
            get { return _left_free_spin_num; }
            set { _left_free_spin_num = value; }
        }
        /// <summary>
        /// is_double_win is written as a varint of 1 only when it is true; false is left off the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"is_double_win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_double_win
        {
            get { return _is_double_win; }
            set { _is_double_win = value; }
        }
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"chip_bonus_spin_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chip_bonus_spin_num
        {
            get { return _chip_bonus_spin_num; }
            set { _chip_bonus_spin_num = value; }
        }
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"chip_bonus_left_spin_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int chip_bonus_left_spin_num
        {
            get { return _chip_bonus_left_spin_num; }
            set { _chip_bonus_left_spin_num = value; }
        }
        /// <summary>
        /// chipInfo at tag 28 nests ChipInfo messages, each with its own jackpot_win.
        /// chip_jackpot_win at tag 29 is a separate list of longs, and the class keeps no relation
        /// between the two.
        /// </summary>
        private readonly System.Collections.Generic.List<ChipInfo> _chipInfo = new System.Collections.Generic.List<ChipInfo>();
        [global::ProtoBuf.ProtoMember(28, Name=@"chipInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ChipInfo> chipInfo
        {
            get { return _chipInfo; }
        }
  
        private readonly System.Collections.Generic.List<long> _chip_jackpot_win = new System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(29, Name=@"chip_jackpot_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> chip_jackpot_win
        {
            get { return _chip_jackpot_win; }
        }
  
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"wild_multiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wild_multiplier
        {
            get { return _wild_multiplier; }
            set { _wild_multiplier = value; }
        }
        /// <summary>
        /// jackpot_type at tag 31 is the highest tag in use. Any new field needs a tag number that
        /// no member here already takes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"jackpot_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int jackpot_type
        {
            get { return _jackpot_type; }
            set { _jackpot_type = value; }
        }
        /// <summary>
        /// Keeps the bytes for tags this class does not declare, such as 2 and 9, so they survive a
        /// read-then-write round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
