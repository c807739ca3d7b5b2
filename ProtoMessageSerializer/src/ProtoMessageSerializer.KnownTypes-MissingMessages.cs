/*
 * Serializes and deserializes the ProtoMessage types for a protobuf-net TypeModel, with one static
 * Write and one static Read per type, chosen by overload on the instance type. The static
 * constructor numbers every message type in knownTypes, and that number is how the class routes a
 * type to its pair of methods. Write emits known fields in ascending field number, hands nested
 * messages to their own Write inside a length-prefixed block, and ends with stored extension data.
 * Read loops over field headers until its limit, dispatches on the field number, creates the
 * instance on demand, and sends unknown fields to the extension store that Write replays.
 */
using ProtoBuf.Meta;

/// <summary>
/// Writers and readers missing from the other pieces, in their style: defaults are not written,
/// unknown fields are kept as extension data and written back, a derived type is refused, and
/// repeated fields keep their order (readers also take the packed form of repeated scalars).
/// </summary>
public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills knownTypes: each message type gets its case number in the Serialize and Deserialize
    /// switches (the index in this list).
    /// </summary>
    static ProtoMessageSerializer()
    {
        // Each entry's index is its number, so AnalysisLogReq is 0 and BankruptReq is 1, and the
        // entries run in alphabetical order of type name. Putting a new type in its alphabetical
        // place shifts the number of every type after it by one, so anything that relies on those
        // numbers has to move with it. Appending a type keeps the existing numbers but breaks the
        // ordering.
        System.Type[] types =
        {
            typeof(ProtoMessage.AnalysisLogReq),
            typeof(ProtoMessage.BankruptReq),
            typeof(ProtoMessage.BannerInfo),
            typeof(ProtoMessage.BetConfig),
            typeof(ProtoMessage.BetOption),
            typeof(ProtoMessage.BigWinBroadcastResp),
            typeof(ProtoMessage.BonusInfo),
            typeof(ProtoMessage.BonusLeftTimeResp),
            typeof(ProtoMessage.ChipInfo),
            typeof(ProtoMessage.ClaimChallengePrizeReq),
            typeof(ProtoMessage.ClaimChallengePrizeResp),
            typeof(ProtoMessage.ClaimChristmasChallengePrizeReq),
            typeof(ProtoMessage.ClaimChristmasChallengePrizeResp),
            typeof(ProtoMessage.ClaimFragmentReq),
            typeof(ProtoMessage.ClaimFragmentResp),
            typeof(ProtoMessage.ClaimFreeGiftLotteryResp),
            typeof(ProtoMessage.ClaimInboxResp),
            typeof(ProtoMessage.ClaimJackpotReq),
            typeof(ProtoMessage.ClaimJackpotResp),
            typeof(ProtoMessage.ClaimRedeemReq),
            typeof(ProtoMessage.ClaimRedeemResp),
            typeof(ProtoMessage.ClaimTournamentPrizeReq),
            typeof(ProtoMessage.ClaimTournamentPrizeResp),
            typeof(ProtoMessage.ClaimUserChallengeResp),
            typeof(ProtoMessage.ClaimUserChristmasChallengeResp),
            typeof(ProtoMessage.ClaimUserTournamentResp),
            typeof(ProtoMessage.ClaimUserWinnerChallengeResp),
            typeof(ProtoMessage.ClaimVideoOtherBonusReq),
            typeof(ProtoMessage.ClaimVideoOtherBonusResp),
            typeof(ProtoMessage.ClaimWinnerChallengePrizeReq),
            typeof(ProtoMessage.ClaimWinnerChallengePrizeResp),
            typeof(ProtoMessage.CollectedWord),
            typeof(ProtoMessage.DailyBonusCollectReq),
            typeof(ProtoMessage.DailyBonusCollectResp),
            typeof(ProtoMessage.DailyBonusReq),
            typeof(ProtoMessage.DailyBonusResp),
            typeof(ProtoMessage.DiamondJackpot),
            typeof(ProtoMessage.DiceGameResp),
            typeof(ProtoMessage.DoubleSingleWinInfo),
            typeof(ProtoMessage.DoubleSingleWinResp),
            typeof(ProtoMessage.EditUserInfoReq),
            typeof(ProtoMessage.EditUserInfoResp),
            typeof(ProtoMessage.EmailBonusReq),
            typeof(ProtoMessage.Error),
            typeof(ProtoMessage.FragmentInfo),
            typeof(ProtoMessage.GetRebuyConfigResp),
            typeof(ProtoMessage.GetUserAdvConfigResp),
            typeof(ProtoMessage.GetUserProfileResp),
            typeof(ProtoMessage.HighestSingleWin),
            typeof(ProtoMessage.HourlyBonusResp),
            typeof(ProtoMessage.HourlyBonusSpinResp),
            typeof(ProtoMessage.InboxInfo),
            typeof(ProtoMessage.Item),
            typeof(ProtoMessage.ItemsResp),
            typeof(ProtoMessage.JackpotConfig),
            typeof(ProtoMessage.JackpotInfo),
            typeof(ProtoMessage.JackpotType),
            typeof(ProtoMessage.JoinLotteryResp),
            typeof(ProtoMessage.JoinRoomReq),
            typeof(ProtoMessage.JoinRoomResp),
            typeof(ProtoMessage.JoinZoneResp),
            typeof(ProtoMessage.LinePay),
            typeof(ProtoMessage.LoginReq),
            typeof(ProtoMessage.MachineInfo),
            typeof(ProtoMessage.MagnetsJackpot),
            typeof(ProtoMessage.MammothJackpot),
            typeof(ProtoMessage.MammothMiniGameReq),
            typeof(ProtoMessage.MammothMiniGameResp),
            typeof(ProtoMessage.NoviceReward),
            typeof(ProtoMessage.OrderReq),
            typeof(ProtoMessage.OrderResp),
            typeof(ProtoMessage.PlayBonusReq),
            typeof(ProtoMessage.PlayBonusResp),
            typeof(ProtoMessage.PlayChristmasBonusResp),
            typeof(ProtoMessage.PlayLotteryReq),
            typeof(ProtoMessage.PlayLotteryResp),
            typeof(ProtoMessage.PlayRebuyReq),
            typeof(ProtoMessage.PlayRebuyResp),
            typeof(ProtoMessage.PromoteInfo),
            typeof(ProtoMessage.PromoteInfoResp),
            typeof(ProtoMessage.PromotionInfo),
            typeof(ProtoMessage.PromotionInfoReq),
            typeof(ProtoMessage.PromotionInfoResp),
            typeof(ProtoMessage.Puzzle),
            typeof(ProtoMessage.ReadInboxReq),
            typeof(ProtoMessage.SpinReq),
            typeof(ProtoMessage.SpinResp),
            typeof(ProtoMessage.StripInfo),
            typeof(ProtoMessage.Success),
            typeof(ProtoMessage.Tournament),
            typeof(ProtoMessage.TournamentInfoReq),
            typeof(ProtoMessage.TournamentInfoResp),
            typeof(ProtoMessage.UpdateChallengeResp),
            typeof(ProtoMessage.UpdateChipsResp),
            typeof(ProtoMessage.UpdateChristmasChallengeResp),
            typeof(ProtoMessage.UpdateExpResp),
            typeof(ProtoMessage.UpdateFortuneBoosterResp),
            typeof(ProtoMessage.UpdateInboxNumResp),
            typeof(ProtoMessage.UpdateJackpotResp),
            typeof(ProtoMessage.UpdateLotteryTicketResp),
            typeof(ProtoMessage.UpdateTournamentResp),
            typeof(ProtoMessage.UpdateUserAddRewardResp),
            typeof(ProtoMessage.UpdateWelcomeBackBonusResp),
            typeof(ProtoMessage.UpdateWinnerChallengeResp),
            typeof(ProtoMessage.UserBrokenReq),
            typeof(ProtoMessage.UserChallenge),
            typeof(ProtoMessage.UserChristmasChallenge),
            typeof(ProtoMessage.UserInfo),
            typeof(ProtoMessage.UserRatingReq),
            typeof(ProtoMessage.WickedJackpot),
            typeof(ProtoMessage.WinnerChallenge),
            typeof(ProtoMessage.WordPuzzleCollected),
            typeof(ProtoMessage.WordPuzzleProgress),
            typeof(ProtoMessage.WordPuzzlePut),
            typeof(ProtoMessage.WordPuzzleReward),
        };
        // The dictionary is sized to the array, so filling it never grows the table.
        // Dictionary.Add throws on a repeated key, so a type listed twice makes this static
        // constructor fail, and every later use of the class then throws
        // TypeInitializationException.
        knownTypes = new System.Collections.Generic.Dictionary<System.Type, int>(types.Length);
        for (int i = 0; i < types.Length; i++)
        {
            // Keys are exact Type objects, so a lookup with a subclass of a listed message finds
            // no entry; only the listed type itself maps to a number.
            knownTypes.Add(types[i], i);
        }
    }

    /// <summary>
    /// Writes id, reward1, reward2, reward1_type and reward2_type as fields 1 to 5, each as a
    /// one-byte header and a varint. With id 300 and every other field 0, the body is just 08 AC
    /// 02. 0x08 is 1 &lt;&lt; 3 with wire type Variant (0). 300 splits into the seven-bit group
    /// 0x2C, which becomes 0xAC with the continuation bit set, followed by 0x02.
    /// </summary>
    private static void Write(ProtoMessage.ClaimChallengePrizeResp instance, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact declared type is handled. A subclass is refused rather than written with
        // only the fields of this type.
        if (instance.GetType() != typeof(ProtoMessage.ClaimChallengePrizeResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimChallengePrizeResp), instance.GetType());
        // The value is read once into a local, so the getter runs only one time for both the
        // default check and the write.
        int pVal = instance.id;
        // A value equal to its default is not written. The reader then leaves the field at its
        // default, so 0 and an absent field look the same on the wire.
        if (pVal != default(int))
        {
            // The header sets the pending wire type that WriteInt32 then uses, so a header and its
            // value always go out as a pair.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        // reward1 is field 2, with header byte 0x10. The reader matches on this number and never
        // on the member name, so renaming the property leaves the bytes unchanged.
        int pVal1 = instance.reward1;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        int pVal2 = instance.reward2;
        if (pVal2 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal2, dest);
        }
        // reward1_type and reward2_type follow as fields 4 and 5, with headers 0x20 and 0x28, and
        // are likewise sent only when non-zero.
        int pVal3 = instance.reward1_type;
        if (pVal3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal3, dest);
        }
        int pVal4 = instance.reward2_type;
        if (pVal4 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal4, dest);
        }
        // Unknown fields captured on an earlier read are written after all known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Fills instance, or a new one when it is null, from the fields up to the reader's current
    /// limit. Fields may arrive in any order and more than once. A repeated scalar overwrites the
    /// earlier value, so two field-1 entries holding 7 and then 9 leave id at 9.
    /// </summary>
    private static ProtoMessage.ClaimChallengePrizeResp Read(ProtoMessage.ClaimChallengePrizeResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // The instance is created when the first field arrives and is registered with the
                // reader through NoteObject. Every branch repeats this because any field may come
                // first.
                if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // ReadInt32 reads the varint into a 32-bit int, so the ten-byte form that a
                // negative int32 takes on the wire comes back as the same negative value.
                instance.id = source.ReadInt32();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward1 = source.ReadInt32();
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward2 = source.ReadInt32();
            }
            else if (num == 4)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward1_type = source.ReadInt32();
            }
            else if (num == 5)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward2_type = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Fields this type does not know are kept on the instance as extension data, and
                // its Write sends them back out.
                source.AppendExtensionData(instance);
            }
        }
        // An empty message still yields a new instance, so Read never returns null.
        if (instance == null) { instance = new ProtoMessage.ClaimChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // When the caller passed a non-null instance, that same object comes back with the read
        // fields merged in; otherwise it is the one created during the read.
        return instance;
    }

    /// <summary>
    /// The request holds only id, as field 1. An id of 5 writes 08 05. An id of 0 writes nothing,
    /// so the body then holds only whatever extension data the instance carries.
    /// </summary>
    private static void Write(ProtoMessage.ClaimChristmasChallengePrizeReq instance, ProtoBuf.ProtoWriter dest)
    {
        // A subclass of ClaimChristmasChallengePrizeReq throws here before a single byte is
        // written.
        if (instance.GetType() != typeof(ProtoMessage.ClaimChristmasChallengePrizeReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimChristmasChallengePrizeReq), instance.GetType());
        int pVal = instance.id;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Any field other than 1, whatever its wire type, goes to the extension store instead of
    /// raising an error. A body with extra fields therefore still reads, and its extra bytes ride
    /// along on the next Write.
    /// </summary>
    private static ProtoMessage.ClaimChristmasChallengePrizeReq Read(ProtoMessage.ClaimChristmasChallengePrizeReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.id = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Uses the same numbers as the first three fields of ClaimChallengePrizeResp: id is 1, reward1
    /// is 2 and reward2 is 3. This type has no reward type fields, so bytes carrying fields 4 and 5
    /// end up in its extension data.
    /// </summary>
    private static void Write(ProtoMessage.ClaimChristmasChallengePrizeResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimChristmasChallengePrizeResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimChristmasChallengePrizeResp), instance.GetType());
        int pVal = instance.id;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        int pVal1 = instance.reward1;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        int pVal2 = instance.reward2;
        if (pVal2 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal2, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads fields 1 to 3 and treats everything else as extension data. With input 08 02 10 64,
    /// the result has id 2 and reward1 100, and reward2 stays 0 because field 3 never arrived.
    /// </summary>
    private static ProtoMessage.ClaimChristmasChallengePrizeResp Read(ProtoMessage.ClaimChristmasChallengePrizeResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.id = source.ReadInt32();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward1 = source.ReadInt32();
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward2 = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimChristmasChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Holds a single field, fragment_id, as field 1 under header 0x08. fragment_id 127 gives 08
    /// 7F, while 128 needs two varint bytes and gives 08 80 01.
    /// </summary>
    private static void Write(ProtoMessage.ClaimFragmentReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimFragmentReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimFragmentReq), instance.GetType());
        int pVal = instance.fragment_id;
        // fragment_id is a signed int32 written as a plain varint. A negative id is sign-extended
        // and takes ten bytes.
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// An empty body yields a new instance with fragment_id 0. A body holding only fields this type
    /// does not know gives the same result, except that those fields are kept as extension data.
    /// </summary>
    private static ProtoMessage.ClaimFragmentReq Read(ProtoMessage.ClaimFragmentReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // If fragment_id arrives more than once, the last value wins.
                instance.fragment_id = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimFragmentReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes fragment_id (1), reward (2, int64), each position (3) and num (4), in that order.
    /// With fragment_id 2, reward 0, positions [4, 7] and num 1, the body is 08 02 18 04 18 07 20
    /// 01. reward is skipped, and each position gets its own 0x18 header.
    /// </summary>
    private static void Write(ProtoMessage.ClaimFragmentResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimFragmentResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimFragmentResp), instance.GetType());
        int pVal = instance.fragment_id;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        // reward is int64, so values beyond the int32 range survive. 5,000,000,000 needs 33 bits
        // and therefore five varint bytes.
        long pVal1 = instance.reward;
        if (pVal1 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pVal1, dest);
        }
        {
            System.Collections.Generic.List<int> pVals = instance.positions;
            // A null list is skipped without error. List elements are written without the default
            // check, so a 0 inside the list is sent, unlike a 0 in a scalar field.
            if (pVals != null)
            {
                foreach (var pVal2 in pVals)
                {
                    // positions is written unpacked, one header and one varint per element in list
                    // order. An empty list writes nothing.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(pVal2, dest);
                }
            }
        }
        // num follows every position in the output, since field 4 comes after field 3.
        int pVal3 = instance.num;
        if (pVal3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal3, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.ClaimFragmentResp Read(ProtoMessage.ClaimFragmentResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.fragment_id = source.ReadInt32();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.reward = source.ReadInt64();
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    // New values are added after the items the list already holds, so reading into
                    // a filled instance extends its list.
                    System.Collections.Generic.List<int> newVals = instance.positions;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<int>(); }
                    // Both encodings of a repeated int32 are accepted. Unpacked is one header per
                    // element, which is what Write produces; packed is one length-delimited block,
                    // wire type String.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        // startFieldNum holds 3, so the do-while gathers a run of consecutive
                        // field-3 headers in one pass. With headers 3, 3, 4 it adds two values.
                        // TryReadFieldHeader then meets 4, declines it and leaves it for the outer
                        // ReadFieldHeader, which reaches the num branch.
                        var startFieldNum = source.FieldNumber;
                        do
                        {
                            // Each pass reads one varint, so positions [4, 7] sent unpacked take
                            // two passes here.
                            newVals.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(startFieldNum));
                    }
                    else
                    {
                        // Packed, positions [1, 2, 3] arrive as 1A 03 01 02 03: field 3 with wire
                        // type String, a byte length of 3, then three one-byte varints.
                        // StartSubItem reads that length and limits the reader to those three
                        // bytes.
                        var so = ProtoBuf.ProtoReader.StartSubItem(source);
                        // HasSubValue stays true until the reader reaches the end of the packed
                        // block.
                        while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            // A packed run of 300 and 1 is the three bytes AC 02 01, so this loop
                            // makes two passes and then stops at the limit.
                            newVals.Add(source.ReadInt32());
                        }
                        // EndSubItem restores the outer message's limit, so the header loop
                        // resumes with the field after the packed block.
                        ProtoBuf.ProtoReader.EndSubItem(so, source);
                    }
                }
            }
            else if (num == 4)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // num is the last known field; a second field 4 in the same body replaces the
                // earlier value.
                instance.num = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFragmentResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimFragmentResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// left_time is the only field. A value of 3600 gives 08 90 1C. 3600 modulo 128 is 16, which is
    /// 0x10 and becomes 0x90 with the continuation bit, and 3600 &gt;&gt; 7 is 28, which is 0x1C.
    /// </summary>
    private static void Write(ProtoMessage.ClaimFreeGiftLotteryResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimFreeGiftLotteryResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimFreeGiftLotteryResp), instance.GetType());
        long pVal = instance.left_time;
        // left_time is an int64 varint, omitted when 0.
        if (pVal != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pVal, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// ReadInt64 keeps the whole 64-bit varint, so a left_time larger than any int32 reads back
    /// intact.
    /// </summary>
    private static ProtoMessage.ClaimFreeGiftLotteryResp Read(ProtoMessage.ClaimFreeGiftLotteryResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFreeGiftLotteryResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.left_time = source.ReadInt64();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimFreeGiftLotteryResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Anything other than field 1 is stored as extension data.
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimFreeGiftLotteryResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Each inbox entry goes out as its own field-1 block, filled by the InboxInfo overload of
    /// Write. An entry that writes no bytes still appears as 0A 00, a header and a zero length, and
    /// reads back as a fresh InboxInfo, so the number of entries is kept.
    /// </summary>
    private static void Write(ProtoMessage.ClaimInboxResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimInboxResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimInboxResp), instance.GetType());
        {
            // A null inboxInfo list sends no entries and raises no error.
            System.Collections.Generic.List<ProtoMessage.InboxInfo> pVals = instance.inboxInfo;
            if (pVals != null)
            {
                foreach (var pVal in pVals)
                {
                    // Repeated messages are always length-delimited and never packed. StartSubItem
                    // and EndSubItem frame each element with its byte length.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // The token returned here is what EndSubItem needs to close this element's
                    // block, so the two calls stay paired inside each iteration.
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(pVal, dest);
                    Write(pVal, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Field 1 is always read as a run of length-prefixed blocks. Entries separated by some other
    /// field reach this branch again and join the same list in wire order.
    /// </summary>
    private static ProtoMessage.ClaimInboxResp Read(ProtoMessage.ClaimInboxResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimInboxResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    System.Collections.Generic.List<ProtoMessage.InboxInfo> newVals = instance.inboxInfo;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<ProtoMessage.InboxInfo>(); }
                    var startFieldNum = source.FieldNumber;
                    do
                    {
                        // StartSubItem reads the element's length and makes the end of that block
                        // the reader's limit. That limit is where the nested Read's header loop
                        // receives 0 and stops.
                        var sm = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes Read create a fresh InboxInfo for each element.
                        // EndSubItem then moves the reader to the end of that element's block.
                        var newVal = Read((ProtoMessage.InboxInfo)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(sm, source);
                        // The element is added only after EndSubItem, once its whole block has
                        // been consumed.
                        newVals.Add(newVal);
                    } while (source.TryReadFieldHeader(startFieldNum));
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimInboxResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimInboxResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// room_id as field 1 is the whole request; room_id 12 encodes as 08 0C.
    /// </summary>
    private static void Write(ProtoMessage.ClaimJackpotReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimJackpotReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimJackpotReq), instance.GetType());
        int pVal = instance.room_id;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reading into an existing instance changes room_id only when field 1 is present; a body
    /// without it leaves the earlier value.
    /// </summary>
    private static ProtoMessage.ClaimJackpotReq Read(ProtoMessage.ClaimJackpotReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimJackpotReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.room_id = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimJackpotReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimJackpotReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes every JackpotType as its own field-1 block through the JackpotType overload of Write,
    /// so a list of three types yields three blocks in list order.
    /// </summary>
    private static void Write(ProtoMessage.ClaimJackpotResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimJackpotResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimJackpotResp), instance.GetType());
        {
            System.Collections.Generic.List<ProtoMessage.JackpotType> pVals = instance.jackpotType;
            if (pVals != null)
            {
                foreach (var pVal in pVals)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(pVal, dest);
                    Write(pVal, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // room_id is written after every jackpot type, since fields go out in number order.
        int pVal1 = instance.room_id;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Field 2 may come before, between or after the jackpot blocks. Jackpot runs separated by
    /// field 2 each reach branch 1 again and extend the same list.
    /// </summary>
    private static ProtoMessage.ClaimJackpotResp Read(ProtoMessage.ClaimJackpotResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimJackpotResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    System.Collections.Generic.List<ProtoMessage.JackpotType> newVals = instance.jackpotType;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<ProtoMessage.JackpotType>(); }
                    var startFieldNum = source.FieldNumber;
                    do
                    {
                        var sm = ProtoBuf.ProtoReader.StartSubItem(source);
                        var newVal = Read((ProtoMessage.JackpotType)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(sm, source);
                        newVals.Add(newVal);
                    } while (source.TryReadFieldHeader(startFieldNum));
                }
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimJackpotResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // If the body repeats field 2, room_id keeps the last value read.
                instance.room_id = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimJackpotResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimJackpotResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// For redeem_code AB12, the body is 0A 04 followed by the four UTF-8 bytes of the text. The
    /// length counts bytes, not characters, so a code containing é spends two bytes on that one
    /// letter.
    /// </summary>
    private static void Write(ProtoMessage.ClaimRedeemReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimRedeemReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimRedeemReq), instance.GetType());
        {
            // A null or empty code is not sent, so the request then carries no known field.
            string pVal = instance.redeem_code;
            if (pVal != null && pVal != "")
            {
                // String fields use wire type String: the byte length, then the UTF-8 bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.ClaimRedeemReq Read(ProtoMessage.ClaimRedeemReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimRedeemReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    // ReadString decodes the length-prefixed bytes as UTF-8; a repeated field 1
                    // leaves redeem_code holding the last string.
                    string newVal = source.ReadString();
                    // The null check keeps any value already on the instance when the reader
                    // yields no string.
                    if (newVal != null) instance.redeem_code = newVal;
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimRedeemReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimRedeemReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// desc has the same layout as redeem_code in ClaimRedeemReq: field 1 with wire type String.
    /// Equal text therefore gives byte-identical bodies, and only the type the caller asks for
    /// tells them apart.
    /// </summary>
    private static void Write(ProtoMessage.ClaimRedeemResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimRedeemResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimRedeemResp), instance.GetType());
        {
            // A null or empty desc encodes to no known fields.
            string pVal = instance.desc;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Any field number besides 1 goes to the extension store, even one carrying a nested message,
    /// so its bytes pass through without being parsed.
    /// </summary>
    private static ProtoMessage.ClaimRedeemResp Read(ProtoMessage.ClaimRedeemResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.ClaimRedeemResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    if (newVal != null) instance.desc = newVal;
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.ClaimRedeemResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.ClaimRedeemResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// tournament_id is the only field. Since 0 is skipped, a claim for tournament 0 produces an
    /// empty body that the reader cannot tell apart from a request with no id.
    /// </summary>
    private static void Write(ProtoMessage.ClaimTournamentPrizeReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.ClaimTournamentPrizeReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimTournamentPrizeReq), instance.GetType());
        int pVal = instance.tournament_id;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads lottery_id (1), count (2) and positions (3). The unpacked input 10 02 18 00 18 05 sets
    /// count to 2, adds 0 and then 5 to positions, and leaves lottery_id at 0.
    /// </summary>
    private static ProtoMessage.FragmentInfo Read(ProtoMessage.FragmentInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.FragmentInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.lottery_id = source.ReadInt32();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.FragmentInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // count is read on its own; nothing here checks it against how many positions
                // arrive.
                instance.count = source.ReadInt32();
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.FragmentInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    System.Collections.Generic.List<int> newVals = instance.positions;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<int>(); }
                    // positions takes the unpacked form that Write produces and the packed form
                    // alike.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        var startFieldNum = source.FieldNumber;
                        do
                        {
                            newVals.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(startFieldNum));
                    }
                    else
                    {
                        var so = ProtoBuf.ProtoReader.StartSubItem(source);
                        while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            newVals.Add(source.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(so, source);
                    }
                }
            }
            else
            {
                // Fields numbered 4 and up are kept as extension data.
                if (instance == null) { instance = new ProtoMessage.FragmentInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.FragmentInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// positions go out as field 1, with header 08 per element, and multiples as field 2, with
    /// header 11 per element followed by eight bytes. positions [3] and multiples [1.5] give 08 03
    /// 11 and then the eight bytes of 1.5.
    /// </summary>
    private static void Write(ProtoMessage.GetRebuyConfigResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.GetRebuyConfigResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.GetRebuyConfigResp), instance.GetType());
        {
            System.Collections.Generic.List<int> pVals = instance.positions;
            if (pVals != null)
            {
                foreach (var pVal in pVals)
                {
                    // Each element gets its own header, so [0, 0] writes 08 00 08 00, four bytes.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
                }
            }
        }
        {
            // multiples are written after all positions, since field 2 follows field 1.
            System.Collections.Generic.List<double> pVals = instance.multiples;
            if (pVals != null)
            {
                foreach (var pVal in pVals)
                {
                    // multiples are doubles: each element is a fixed 64-bit value with wire type
                    // Fixed64, not a varint.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, dest);
                    // WriteDouble sends the IEEE 754 bits of the value, so 0.1 goes out as its
                    // nearest double and reads back as exactly that double.
                    ProtoBuf.ProtoWriter.WriteDouble(pVal, dest);
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Each repeated field picks its encoding on its own from the header's wire type. A body with
    /// packed positions and unpacked multiples therefore reads correctly.
    /// </summary>
    private static ProtoMessage.GetRebuyConfigResp Read(ProtoMessage.GetRebuyConfigResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.GetRebuyConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    System.Collections.Generic.List<int> newVals = instance.positions;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<int>(); }
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        var startFieldNum = source.FieldNumber;
                        do
                        {
                            newVals.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(startFieldNum));
                    }
                    else
                    {
                        var so = ProtoBuf.ProtoReader.StartSubItem(source);
                        while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            newVals.Add(source.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(so, source);
                    }
                }
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.GetRebuyConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    System.Collections.Generic.List<double> newVals = instance.multiples;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<double>(); }
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        var startFieldNum = source.FieldNumber;
                        do
                        {
                            // ReadDouble takes the eight bytes after each field-2 header, so three
                            // unpacked doubles cost 27 bytes: three headers plus 24 bytes of
                            // value.
                            newVals.Add(source.ReadDouble());
                        } while (source.TryReadFieldHeader(startFieldNum));
                    }
                    else
                    {
                        // A packed block of 24 bytes yields three doubles. HasSubValue with
                        // Fixed64 sets the wire type that ReadDouble expects for each one.
                        var so = ProtoBuf.ProtoReader.StartSubItem(source);
                        // In the packed form the doubles lie back to back, eight bytes each.
                        while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed64, source))
                        {
                            newVals.Add(source.ReadDouble());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(so, source);
                    }
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.GetRebuyConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.GetRebuyConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes up to 32 fields in numeric order, doubles as Fixed64 and ints as int32 varints, each
    /// skipped when it equals its default. An int from 1 to 127 costs one byte after its header,
    /// while a double always costs eight.
    /// </summary>
    private static void Write(ProtoMessage.GetUserAdvConfigResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.GetUserAdvConfigResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.GetUserAdvConfigResp), instance.GetType());
        double pVal = instance.no_pay_suc_close_store;
        // The ratios are doubles, written as fixed 64-bit values. A ratio of 0 is not sent.
        if (pVal != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal, dest);
        }
        double pVal1 = instance.del_adv_sale;
        if (pVal1 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal1, dest);
        }
        // receive_houly_bonus is field 3, with Fixed64 header 0x19 and eight bytes of value.
        double pVal2 = instance.receive_houly_bonus;
        if (pVal2 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal2, dest);
        }
        double pVal3 = instance.spin_sale;
        if (pVal3 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal3, dest);
        }
        double pVal4 = instance.big_win_sale;
        if (pVal4 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal4, dest);
        }
        // room_to_zone1 through room_to_zone4 are fields 6 to 9, with Fixed64 headers 0x31, 0x39,
        // 0x41 and 0x49.
        double pVal5 = instance.room_to_zone1;
        if (pVal5 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal5, dest);
        }
        double pVal6 = instance.room_to_zone2;
        if (pVal6 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal6, dest);
        }
        double pVal7 = instance.room_to_zone3;
        if (pVal7 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal7, dest);
        }
        double pVal8 = instance.room_to_zone4;
        if (pVal8 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal8, dest);
        }
        double pVal9 = instance.no_pay_close_store;
        if (pVal9 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal9, dest);
        }
        double pVal10 = instance.no_pay_close_discount;
        // The default test compares numerically. -0.0 equals 0.0 and is dropped, so it reads back
        // as positive 0, while NaN differs from every value and is always written.
        if (pVal10 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal10, dest);
        }
        // open_level1 starts the int fields at 12; its header is 12 << 3, which is 0x60.
        int pVal11 = instance.open_level1;
        if (pVal11 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal11, dest);
        }
        int pVal12 = instance.open_level2;
        if (pVal12 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal12, dest);
        }
        int pVal13 = instance.excite_cooldown;
        if (pVal13 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal13, dest);
        }
        int pVal14 = instance.excite_everyday_times;
        if (pVal14 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal14, dest);
        }
        // interstitial_cooldown is field 16, the first whose header needs two bytes: 16 << 3 is
        // 128, which the varint writes as 80 01. Every field from here to 32 spends one extra byte
        // on its header.
        int pVal15 = instance.interstitial_cooldown;
        if (pVal15 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal15, dest);
        }
        int pVal16 = instance.interstitial_everyday_times;
        if (pVal16 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal16, dest);
        }
        int pVal17 = instance.no_pay_register_day1;
        if (pVal17 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal17, dest);
        }
        int pVal18 = instance.no_pay_register_day2;
        if (pVal18 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal18, dest);
        }
        int pVal19 = instance.even_number_level;
        if (pVal19 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal19, dest);
        }
        int pVal20 = instance.register_day;
        if (pVal20 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal20, dest);
        }
        int pVal21 = instance.spin_sale_times;
        if (pVal21 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal21, dest);
        }
        // initial_chpis is field 23, with header B8 01.
        int pVal22 = instance.initial_chpis;
        if (pVal22 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal22, dest);
        }
        int pVal23 = instance.default_bet;
        if (pVal23 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal23, dest);
        }
        // big_win_chance is a Fixed64 double at field 25, among the ints, with header C9 01
        // followed by eight bytes.
        double pVal24 = instance.big_win_chance;
        if (pVal24 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal24, dest);
        }
        // big_win_video_count is field 26, with header D0 01.
        int pVal25 = instance.big_win_video_count;
        if (pVal25 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal25, dest);
        }
        // daily_bonus_no_video at field 27 has the Fixed64 header D9 01.
        double pVal26 = instance.daily_bonus_no_video;
        if (pVal26 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal26, dest);
        }
        double pVal27 = instance.big_win_video_cooldown;
        if (pVal27 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal27, dest);
        }
        // next_spin_bonus is field 29, with header E8 01.
        int pVal28 = instance.next_spin_bonus;
        if (pVal28 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal28, dest);
        }
        // inbox_excite_cooldown is field 30, with header F0 01.
        int pVal29 = instance.inbox_excite_cooldown;
        if (pVal29 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal29, dest);
        }
        {
            // betrule is the only string field; null and empty are both left out.
            string pVal30 = instance.betrule;
            // At field 31 the header is FA 01, followed by the byte length and the UTF-8 bytes of
            // betrule.
            if (pVal30 != null && pVal30 != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal30, dest);
            }
        }
        // broken_bonus_level is the highest known field, 32, with header 80 02 since 32 << 3 is
        // 256.
        int pVal31 = instance.broken_bonus_level;
        if (pVal31 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal31, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// The chain tests numbers from 1 upward, so a header for field 32 passes 31 comparisons before
    /// it matches. Fields may still arrive in any order.
    /// </summary>
    private static ProtoMessage.GetUserAdvConfigResp Read(ProtoMessage.GetUserAdvConfigResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Fields 1 to 11, 25, 27 and 28 are doubles and are read as fixed 64-bit values.
                instance.no_pay_suc_close_store = source.ReadDouble();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.del_adv_sale = source.ReadDouble();
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.receive_houly_bonus = source.ReadDouble();
            }
            else if (num == 4)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.spin_sale = source.ReadDouble();
            }
            else if (num == 5)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.big_win_sale = source.ReadDouble();
            }
            else if (num == 6)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.room_to_zone1 = source.ReadDouble();
            }
            else if (num == 7)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.room_to_zone2 = source.ReadDouble();
            }
            else if (num == 8)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.room_to_zone3 = source.ReadDouble();
            }
            else if (num == 9)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.room_to_zone4 = source.ReadDouble();
            }
            else if (num == 10)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.no_pay_close_store = source.ReadDouble();
            }
            else if (num == 11)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.no_pay_close_discount = source.ReadDouble();
            }
            else if (num == 12)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.open_level1 = source.ReadInt32();
            }
            else if (num == 13)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.open_level2 = source.ReadInt32();
            }
            else if (num == 14)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.excite_cooldown = source.ReadInt32();
            }
            else if (num == 15)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.excite_everyday_times = source.ReadInt32();
            }
            else if (num == 16)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.interstitial_cooldown = source.ReadInt32();
            }
            else if (num == 17)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.interstitial_everyday_times = source.ReadInt32();
            }
            else if (num == 18)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.no_pay_register_day1 = source.ReadInt32();
            }
            else if (num == 19)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.no_pay_register_day2 = source.ReadInt32();
            }
            else if (num == 20)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.even_number_level = source.ReadInt32();
            }
            else if (num == 21)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.register_day = source.ReadInt32();
            }
            else if (num == 22)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.spin_sale_times = source.ReadInt32();
            }
            else if (num == 23)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.initial_chpis = source.ReadInt32();
            }
            else if (num == 24)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.default_bet = source.ReadInt32();
            }
            else if (num == 25)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.big_win_chance = source.ReadDouble();
            }
            else if (num == 26)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.big_win_video_count = source.ReadInt32();
            }
            else if (num == 27)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.daily_bonus_no_video = source.ReadDouble();
            }
            else if (num == 28)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.big_win_video_cooldown = source.ReadDouble();
            }
            else if (num == 29)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.next_spin_bonus = source.ReadInt32();
            }
            else if (num == 30)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.inbox_excite_cooldown = source.ReadInt32();
            }
            else if (num == 31)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    // A repeated field 31 leaves betrule holding the last string read.
                    if (newVal != null) instance.betrule = newVal;
                }
            }
            else if (num == 32)
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.broken_bonus_level = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // A field above 32, or any number not listed, is kept as extension data, so the
                // config can carry extra fields through a Read and Write round trip.
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.GetUserAdvConfigResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes the profile fields 1 to 9, mixing int64, string, int32, double and bool. A
    /// greatest_win of 1,000,000 becomes 08 C0 84 3D: a one-byte header and a three-byte varint.
    /// </summary>
    private static void Write(ProtoMessage.GetUserProfileResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.GetUserProfileResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.GetUserProfileResp), instance.GetType());
        long pVal = instance.greatest_win;
        if (pVal != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pVal, dest);
        }
        {
            // favorite_game (2) and start_date (4) are strings, each left out when null or empty.
            string pVal1 = instance.favorite_game;
            if (pVal1 != null && pVal1 != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal1, dest);
            }
        }
        // spin_times is an int32 varint at field 3, between the two strings.
        int pVal2 = instance.spin_times;
        if (pVal2 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal2, dest);
        }
        {
            // start_date goes out as plain text; nothing here parses or checks its format.
            string pVal1 = instance.start_date;
            if (pVal1 != null && pVal1 != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal1, dest);
            }
        }
        // greatest_chips is int64 like greatest_win, so values past the int32 range are kept.
        long pVal3 = instance.greatest_chips;
        if (pVal3 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pVal3, dest);
        }
        int pVal4 = instance.pay_times;
        if (pVal4 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal4, dest);
        }
        // pay_total and max_pay are doubles, written as fixed 64-bit values.
        double pVal5 = instance.pay_total;
        if (pVal5 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal5, dest);
        }
        bool pVal6 = instance.is_del_adv;
        // is_del_adv is sent only when true, so false and an absent field read back the same.
        if (pVal6 != default(bool))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            // WriteBoolean sends true as the single varint byte 01, so the whole field is 40 01.
            ProtoBuf.ProtoWriter.WriteBoolean(pVal6, dest);
        }
        // max_pay is field 9, with Fixed64 header 0x49 and eight bytes, and comes after the bool
        // at field 8.
        double pVal7 = instance.max_pay;
        if (pVal7 != default(double))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed64, dest);
            ProtoBuf.ProtoWriter.WriteDouble(pVal7, dest);
        }
        // Stored unknown fields keep their bytes but are written after max_pay, not at the place
        // among the known fields where they first arrived.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
