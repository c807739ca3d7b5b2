/*
 * Defines protobuf-net message contracts that turn challenge, prize, bonus, tournament, rating,
 * lottery and inbox data into protocol buffer bytes and back. Each class pairs private backing
 * fields with public properties tagged by ProtoMember numbers. The tag, not the property name or
 * the declaration order, identifies a field on the wire. Scalar fields whose value equals their
 * DefaultValue are left out when writing, so a reader sees zero, false or an empty string for
 * anything absent. Some messages nest others through read-only lists. Every class keeps
 * unrecognised fields in a lazily created extension object, so they survive a read followed by a
 * re-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
  /// <summary>
  /// Uses tags 1 to 3 with the same names and int types as ClaimChallengePrizeResp, so bytes of
  /// either class can be read as the other. When a ClaimChallengePrizeResp payload is read here,
  /// its tags 4 and 5 land in the extension object.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"ClaimChristmasChallengePrizeResp")]
  public class ClaimChristmasChallengePrizeResp : IExtensible
  {
    /// <summary>
    /// All three ints start at 0, the same as their DefaultValue, so a freshly constructed instance
    /// serializes to an empty payload.
    /// </summary>
    private int _id;
    private int _reward1;
    private int _reward2;
    /// <summary>
    /// Stays null until protobuf-net meets an unknown tag while reading, or until a caller asks for
    /// it with createIfMissing true. It is passed by ref so that Extensible.GetExtensionObject can
    /// create and store it in place.
    /// </summary>
    private IExtension extensionObject;

    public ClaimChristmasChallengePrizeResp() {}
    
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A value of 5 takes one byte after the key,
    /// while any negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward1", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1
    {
      get { return _reward1; }
      set { _reward1 = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward2", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2
    {
      get { return _reward2; }
      set { _reward2 = value; }
    }
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. With createIfMissing false it hands back the stored object, which is null when no
    /// unknown field has been kept.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags 1 to 8 match those of UserChallenge in number, name and type. A UserChallenge payload
  /// therefore reads into this class with its tags 9 to 11 kept only in the extension object. Bytes
  /// of this class read into UserChallenge leave reward1_type, reward2_type and type at 0.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"UpdateChallengeResp")]
  public class UpdateChallengeResp : IExtensible
  {
    private int _challenge_id;
    private int _goal_count;
    private int _reward1;
    private int _reward2;
    private bool _is_finish;
    private bool _is_reward;
    private IExtension extensionObject;

    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor, and the field
    /// initializers for _desc and _condition run as part of it, so their "" defaults hold for every
    /// deserialized object.
    /// </summary>
    public UpdateChallengeResp() {}
    
    /// <summary>
    /// Both strings start as "" rather than null to agree with DefaultValue(""). An unchanged
    /// string is skipped on write, and a message without tag 2 or 3 still yields "" after reading.
    /// </summary>
    private string _desc = "";
    private string _condition = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"challenge_id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int challenge_id
    {
      get { return _challenge_id; }
      set { _challenge_id = value; }
    }
    /// <summary>
    /// DataFormat.Default for a string means a length-delimited UTF-8 field. A null value is
    /// treated as absent and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"desc", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goal_count", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int goal_count
    {
      get { return _goal_count; }
      set { _goal_count = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward1", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1
    {
      get { return _reward1; }
      set { _reward1 = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward2", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2
    {
      get { return _reward2; }
      set { _reward2 = value; }
    }
    /// <summary>
    /// A bool is written as varint 1 when true and skipped when false, because false matches its
    /// DefaultValue. A receiver cannot tell an explicit false from a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_finish", DataFormat=DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_finish
    {
      get { return _is_finish; }
      set { _is_finish = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_reward", DataFormat=DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_reward
    {
      get { return _is_reward; }
      set { _is_reward = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated UserChallenge at tag 1. Each element is written as its own length-delimited
  /// sub-message. An empty list puts nothing on the wire and reads back as an empty list, not null.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"ClaimUserChallengeResp")]
  public class ClaimUserChallengeResp : IExtensible
  {
    private IExtension extensionObject;
  
    /// <summary>
    /// The list is readonly and created with the object, so callers fill it with Add and cannot
    /// replace it. Deserializing into an existing instance appends the incoming elements after any
    /// already present instead of clearing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UserChallenge> _challenge = new global::System.Collections.Generic.List<UserChallenge>();
    [global::ProtoBuf.ProtoMember(1, Name=@"challenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UserChallenge> challenge
    {
      get { return _challenge; }
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeats the UpdateChallengeResp layout for tags 1 to 8 and adds tags 9 to 11 after them. A
  /// reader that knows only tags 1 to 8 still parses the shared fields.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"UserChallenge")]
  public class UserChallenge : IExtensible
  {
    private int _challenge_id;
    private int _goal_count;
    private int _reward1;
    private int _reward2;
    private bool _is_finish;
    private bool _is_reward;
    private int _reward1_type;
    private int _reward2_type;
    private int _type;
    private IExtension extensionObject;

    public UserChallenge() {}
    
    private string _desc = "";
    private string _condition = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"challenge_id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int challenge_id
    {
      get { return _challenge_id; }
      set { _challenge_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"desc", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string condition
    {
      get { return _condition; }
      set { _condition = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goal_count", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int goal_count
    {
      get { return _goal_count; }
      set { _goal_count = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward1", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1
    {
      get { return _reward1; }
      set { _reward1 = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward2", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2
    {
      get { return _reward2; }
      set { _reward2 = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_finish", DataFormat=DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_finish
    {
      get { return _is_finish; }
      set { _is_finish = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"is_reward", DataFormat=DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_reward
    {
      get { return _is_reward; }
      set { _is_reward = value; }
    }
    /// <summary>
    /// Tags 9 to 11 are the only fields UserChallenge has beyond UpdateChallengeResp. A value of 0
    /// in any of them is indistinguishable from the field being absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reward1_type", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1_type
    {
      get { return _reward1_type; }
      set { _reward1_type = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reward2_type", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2_type
    {
      get { return _reward2_type; }
      set { _reward2_type = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"type", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds only tag 1. With id 0 the whole message serializes to zero bytes, which a reader turns
  /// back into an instance with id 0.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"ClaimChallengePrizeReq")]
  public class ClaimChallengePrizeReq : IExtensible
  {
    private int _id;
    private IExtension extensionObject;

    public ClaimChallengePrizeReq() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Shares tags 1 to 3 with ClaimChristmasChallengePrizeResp and adds reward1_type and
  /// reward2_type at tags 4 and 5. Each type field sits in its own tag, separate from the amount it
  /// accompanies.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"ClaimChallengePrizeResp")]
  public class ClaimChallengePrizeResp : IExtensible
  {
    private int _id;
    private int _reward1;
    private int _reward2;
    private int _reward1_type;
    private int _reward2_type;
    private IExtension extensionObject;

    public ClaimChallengePrizeResp() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward1", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1
    {
      get { return _reward1; }
      set { _reward1 = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward2", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2
    {
      get { return _reward2; }
      set { _reward2 = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward1_type", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1_type
    {
      get { return _reward1_type; }
      set { _reward1_type = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward2_type", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2_type
    {
      get { return _reward2_type; }
      set { _reward2_type = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes scalars with one repeated int at tag 3, which sits between reward and surplus in tag
  /// order. protobuf-net writes members in ascending tag order, so the stick_list elements appear
  /// after reward and before surplus in the output.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"PlayChristmasBonusResp")]
  public class PlayChristmasBonusResp : IExtensible
  {
    private int _mul;
    /// <summary>
    /// _reward is a long, so it holds amounts above the int limit of 2,147,483,647. A value like
    /// 1,000,000 still encodes as a three-byte varint, because its 20 significant bits need three
    /// 7-bit groups.
    /// </summary>
    private long _reward;
    private int _surplus;
    private bool _is_double_win;
    private IExtension extensionObject;

    public PlayChristmasBonusResp() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mul", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int mul
    {
      get { return _mul; }
      set { _mul = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    
    /// <summary>
    /// No IsPacked is set, so each int in stick_list is written with its own tag-3 key. For
    /// example, the list [2, 5, 9] costs six bytes: one key byte plus one value byte per element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _stick_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"stick_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> stick_list
    {
      get { return _stick_list; }
    }
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"surplus", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int surplus
    {
      get { return _surplus; }
      set { _surplus = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_double_win", DataFormat=DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_double_win
    {
      get { return _is_double_win; }
      set { _is_double_win = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a long tournament_win at tag 1 with a string command at tag 2. Each is left out of the
  /// output when it is 0 or empty, respectively.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"UpdateTournamentResp")]
  public class UpdateTournamentResp : IExtensible
  {
    private long _tournament_win;
    private IExtension extensionObject;

    public UpdateTournamentResp() {}
    
    private string _command = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tournament_win", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long tournament_win
    {
      get { return _tournament_win; }
      set { _tournament_win = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"command", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string command
    {
      get { return _command; }
      set { _command = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries machine_id, rate and comment. The code places no range on rate, so any int is carried
  /// as is, and a negative rate costs a ten-byte varint.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"UserRatingReq")]
  public class UserRatingReq : IExtensible
  {
    private int _machine_id;
    private int _rate;
    private IExtension extensionObject;

    public UserRatingReq() {}
    
    private string _comment = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"machine_id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int machine_id
    {
      get { return _machine_id; }
      set { _machine_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rate", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rate
    {
      get { return _rate; }
      set { _rate = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"comment", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both fields use varint encoding and are left out when zero, so a response with interval_day 0
  /// and reward 0 is an empty payload. reward is a long, unlike the int interval_day.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"UpdateWelcomeBackBonusResp")]
  public class UpdateWelcomeBackBonusResp : IExtensible
  {
    private int _interval_day;
    private long _reward;
    private IExtension extensionObject;

    public UpdateWelcomeBackBonusResp() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"interval_day", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int interval_day
    {
      get { return _interval_day; }
      set { _interval_day = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The string fields are declared after the constructor, yet their tags are 1 and 4. Wire order
  /// follows the tags, so item is written first, then win_sum, mul and command.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"UpdateFortuneBoosterResp")]
  public class UpdateFortuneBoosterResp : IExtensible
  {
    private long _win_sum;
    private int _mul;
    private IExtension extensionObject;

    public UpdateFortuneBoosterResp() {}
    
    private string _item = "";
    private string _command = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string item
    {
      get { return _item; }
      set { _item = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win_sum", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long win_sum
    {
      get { return _win_sum; }
      set { _win_sum = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mul", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int mul
    {
      get { return _mul; }
      set { _mul = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"command", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string command
    {
      get { return _command; }
      set { _command = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Combines a repeated FragmentInfo sub-message at tag 1, an int at tag 2 and nine repeated
  /// string lists at tags 3 to 11. The string lists are independent of one another: nothing here
  /// ties their lengths or indexes together. Any pairing between, say, copper_reel and copper_num
  /// has to be kept by whoever fills them.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"JoinLotteryResp")]
  public class JoinLotteryResp : IExtensible
  {
    private int _collect_count;
    private IExtension extensionObject;
  
    /// <summary>
    /// Each FragmentInfo is written as its own tag-1 length-delimited block. Reading appends one
    /// element per block found.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FragmentInfo> _fragmentInfo = new global::System.Collections.Generic.List<FragmentInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"fragmentInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FragmentInfo> fragmentInfo
    {
      get { return _fragmentInfo; }
    }

    
    /// <summary>
    /// collect_count is a separate field and is not derived from fragmentInfo.Count or from any
    /// list length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"collect_count", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int collect_count
    {
      get { return _collect_count; }
      set { _collect_count = value; }
    }
    
    /// <summary>
    /// Repeated strings are never packed in protocol buffers, so each entry gets its own tag-3 key
    /// and length prefix. An empty string element is still written, as a key followed by length 0,
    /// and reads back as an element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _copper_reel = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"copper_reel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> copper_reel
    {
      get { return _copper_reel; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _copper_type = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"copper_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> copper_type
    {
      get { return _copper_type; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _copper_num = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"copper_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> copper_num
    {
      get { return _copper_num; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _silver_reel = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(6, Name=@"silver_reel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> silver_reel
    {
      get { return _silver_reel; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _silver_type = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(7, Name=@"silver_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> silver_type
    {
      get { return _silver_type; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _silver_num = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(8, Name=@"silver_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> silver_num
    {
      get { return _silver_num; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _gold_reel = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(9, Name=@"gold_reel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> gold_reel
    {
      get { return _gold_reel; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _gold_type = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(10, Name=@"gold_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> gold_type
    {
      get { return _gold_type; }
    }
  
    private readonly global::System.Collections.Generic.List<string> _gold_num = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(11, Name=@"gold_num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> gold_num
    {
      get { return _gold_num; }
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// positions is declared before lottery_id and count but carries tag 3. protobuf-net orders its
  /// output by tag, so lottery_id (tag 1) and count (tag 2) are written first and the positions
  /// elements follow.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"FragmentInfo")]
  public class FragmentInfo : IExtensible
  {
    private int _lottery_id;
    private int _count;
    private IExtension extensionObject;
  
    /// <summary>
    /// This is an unpacked repeated int, like stick_list. count is set independently and is not
    /// computed from positions.Count, so the two values can differ.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _positions = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"positions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> positions
    {
      get { return _positions; }
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lottery_id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lottery_id
    {
      get { return _lottery_id; }
      set { _lottery_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a repeated InboxInfo at tag 1 and nothing else, so an inbox with no entries serializes
  /// to zero bytes.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"ClaimInboxResp")]
  public class ClaimInboxResp : IExtensible
  {
    private IExtension extensionObject;
  
    private readonly global::System.Collections.Generic.List<InboxInfo> _inboxInfo = new global::System.Collections.Generic.List<InboxInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"inboxInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InboxInfo> inboxInfo
    {
      get { return _inboxInfo; }
    }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry is made of four strings and four numbers. left_time is the only long, so it alone
  /// can hold values beyond the int range.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"InboxInfo")]
  public class InboxInfo : IExtensible
  {
    private int _inbox_id;
    private int _type;
    private int _reward;
    private long _left_time;
    private IExtension extensionObject;

    public InboxInfo() {}
    
    /// <summary>
    /// All four strings start as "" to match their DefaultValue. An entry read from bytes that
    /// omit, for example, iap_id reports "" rather than null.
    /// </summary>
    private string _url = "";
    private string _icon = "";
    private string _desc = "";
    private string _iap_id = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inbox_id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int inbox_id
    {
      get { return _inbox_id; }
      set { _inbox_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"url", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string url
    {
      get { return _url; }
      set { _url = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"desc", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    /// <summary>
    /// reward here is an int, while PlayChristmasBonusResp and UpdateWelcomeBackBonusResp use a
    /// long. A reward above 2,147,483,647 cannot be held in an InboxInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"left_time", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"iap_id", DataFormat=DataFormat.Default)]
    [DefaultValue("")]
    public string iap_id
    {
      get { return _iap_id; }
      set { _iap_id = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends a single inbox_id under tag 1, the same tag and type that InboxInfo uses for inbox_id.
  /// An InboxInfo payload read as ReadInboxReq therefore yields its inbox_id and stores tags 2 to 8
  /// in the extension object.
  /// </summary>
  [Serializable]
  [ProtoContract(Name=@"ReadInboxReq")]
  public class ReadInboxReq : IExtensible
  {
    private int _inbox_id;
    private IExtension extensionObject;

    public ReadInboxReq() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inbox_id", DataFormat=DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int inbox_id
    {
      get { return _inbox_id; }
      set { _inbox_id = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
