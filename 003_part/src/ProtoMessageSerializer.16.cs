using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoMessage;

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
        Type[] types =
        {
            typeof(AnalysisLogReq), typeof(BankruptReq), typeof(BannerInfo),
            typeof(BetConfig), typeof(BetOption), typeof(BigWinBroadcastResp),
            typeof(BonusInfo), typeof(BonusLeftTimeResp), typeof(ChipInfo),
            typeof(ClaimChallengePrizeReq), typeof(ClaimChallengePrizeResp), typeof(ClaimChristmasChallengePrizeReq),
            typeof(ClaimChristmasChallengePrizeResp), typeof(ClaimFragmentReq), typeof(ClaimFragmentResp),
            typeof(ClaimFreeGiftLotteryResp), typeof(ClaimInboxResp), typeof(ClaimJackpotReq),
            typeof(ClaimJackpotResp), typeof(ClaimRedeemReq), typeof(ClaimRedeemResp),
            typeof(ClaimTournamentPrizeReq), typeof(ClaimTournamentPrizeResp), typeof(ClaimUserChallengeResp),
            typeof(ClaimUserChristmasChallengeResp), typeof(ClaimUserTournamentResp), typeof(ClaimUserWinnerChallengeResp),
            typeof(ClaimVideoOtherBonusReq), typeof(ClaimVideoOtherBonusResp), typeof(ClaimWinnerChallengePrizeReq),
            typeof(ClaimWinnerChallengePrizeResp), typeof(CollectedWord), typeof(DailyBonusCollectReq),
            typeof(DailyBonusCollectResp), typeof(DailyBonusReq), typeof(DailyBonusResp),
            typeof(DiamondJackpot), typeof(DiceGameResp), typeof(DoubleSingleWinInfo),
            typeof(DoubleSingleWinResp), typeof(EditUserInfoReq), typeof(EditUserInfoResp),
            typeof(EmailBonusReq), typeof(Error), typeof(FragmentInfo),
            typeof(GetRebuyConfigResp), typeof(GetUserAdvConfigResp), typeof(GetUserProfileResp),
            typeof(HighestSingleWin), typeof(HourlyBonusResp), typeof(HourlyBonusSpinResp),
            typeof(InboxInfo), typeof(Item), typeof(ItemsResp),
            typeof(JackpotConfig), typeof(JackpotInfo), typeof(JackpotType),
            typeof(JoinLotteryResp), typeof(JoinRoomReq), typeof(JoinRoomResp),
            typeof(JoinZoneResp), typeof(LinePay), typeof(LoginReq),
            typeof(MachineInfo), typeof(MagnetsJackpot), typeof(MammothJackpot),
            typeof(MammothMiniGameReq), typeof(MammothMiniGameResp), typeof(NoviceReward),
            typeof(OrderReq), typeof(OrderResp), typeof(PlayBonusReq),
            typeof(PlayBonusResp), typeof(PlayChristmasBonusResp), typeof(PlayLotteryReq),
            typeof(PlayLotteryResp), typeof(PlayRebuyReq), typeof(PlayRebuyResp),
            typeof(PromoteInfo), typeof(PromoteInfoResp), typeof(PromotionInfo),
            typeof(PromotionInfoReq), typeof(PromotionInfoResp), typeof(Puzzle),
            typeof(ReadInboxReq), typeof(SpinReq), typeof(SpinResp),
            typeof(StripInfo), typeof(Success), typeof(Tournament),
            typeof(TournamentInfoReq), typeof(TournamentInfoResp), typeof(UpdateChallengeResp),
            typeof(UpdateChipsResp), typeof(UpdateChristmasChallengeResp), typeof(UpdateExpResp),
            typeof(UpdateFortuneBoosterResp), typeof(UpdateInboxNumResp), typeof(UpdateJackpotResp),
            typeof(UpdateLotteryTicketResp), typeof(UpdateTournamentResp), typeof(UpdateUserAddRewardResp),
            typeof(UpdateWelcomeBackBonusResp), typeof(UpdateWinnerChallengeResp), typeof(UserBrokenReq),
            typeof(UserChallenge), typeof(UserChristmasChallenge), typeof(UserInfo),
            typeof(UserRatingReq), typeof(WickedJackpot), typeof(WinnerChallenge),
            typeof(WordPuzzleCollected), typeof(WordPuzzleProgress), typeof(WordPuzzlePut),
            typeof(WordPuzzleReward),
        };
        knownTypes = new Dictionary<Type, int>(types.Length);
        for (int i = 0; i < types.Length; i++) knownTypes.Add(types[i], i);
    }
    private static void Write(ClaimChallengePrizeResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimChallengePrizeResp)) ThrowUnexpectedSubtype(typeof(ClaimChallengePrizeResp), a.GetType());
        if(a.id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.id, b); }
        if(a.reward1 != default(int)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); ProtoWriter.WriteInt32(a.reward1, b); }
        if(a.reward2 != default(int)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); ProtoWriter.WriteInt32(a.reward2, b); }
        if(a.reward1_type != default(int)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, b); ProtoWriter.WriteInt32(a.reward1_type, b); }
        if(a.reward2_type != default(int)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, b); ProtoWriter.WriteInt32(a.reward2_type, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimChallengePrizeResp Read(ClaimChallengePrizeResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.id = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.reward1 = b.ReadInt32();
                break;
            case 3:
                if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.reward2 = b.ReadInt32();
                break;
            case 4:
                if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.reward1_type = b.ReadInt32();
                break;
            case 5:
                if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.reward2_type = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimChristmasChallengePrizeReq a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimChristmasChallengePrizeReq)) ThrowUnexpectedSubtype(typeof(ClaimChristmasChallengePrizeReq), a.GetType());
        if(a.id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.id, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimChristmasChallengePrizeReq Read(ClaimChristmasChallengePrizeReq a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimChristmasChallengePrizeReq(); ProtoReader.NoteObject(a, b); }
                a.id = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimChristmasChallengePrizeReq(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimChristmasChallengePrizeReq(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimChristmasChallengePrizeResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimChristmasChallengePrizeResp)) ThrowUnexpectedSubtype(typeof(ClaimChristmasChallengePrizeResp), a.GetType());
        if(a.id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.id, b); }
        if(a.reward1 != default(int)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); ProtoWriter.WriteInt32(a.reward1, b); }
        if(a.reward2 != default(int)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); ProtoWriter.WriteInt32(a.reward2, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimChristmasChallengePrizeResp Read(ClaimChristmasChallengePrizeResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimChristmasChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.id = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new ClaimChristmasChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.reward1 = b.ReadInt32();
                break;
            case 3:
                if(a == null) { a = new ClaimChristmasChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                a.reward2 = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimChristmasChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimChristmasChallengePrizeResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimFragmentReq a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimFragmentReq)) ThrowUnexpectedSubtype(typeof(ClaimFragmentReq), a.GetType());
        if(a.fragment_id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.fragment_id, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimFragmentReq Read(ClaimFragmentReq a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimFragmentReq(); ProtoReader.NoteObject(a, b); }
                a.fragment_id = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimFragmentReq(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimFragmentReq(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimFragmentResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimFragmentResp)) ThrowUnexpectedSubtype(typeof(ClaimFragmentResp), a.GetType());
        if(a.fragment_id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.fragment_id, b); }
        if(a.reward != default(long)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); ProtoWriter.WriteInt64(a.reward, b); }
        if (a.positions != null) foreach (var item in a.positions) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); ProtoWriter.WriteInt32(item, b); }
        if(a.num != default(int)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, b); ProtoWriter.WriteInt32(a.num, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimFragmentResp Read(ClaimFragmentResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimFragmentResp(); ProtoReader.NoteObject(a, b); }
                a.fragment_id = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new ClaimFragmentResp(); ProtoReader.NoteObject(a, b); }
                a.reward = b.ReadInt64();
                break;
            case 3:
                if(a == null) { a = new ClaimFragmentResp(); ProtoReader.NoteObject(a, b); }
                if (b.WireType == WireType.String)
                {
                    var token = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Variant, b)) a.positions.Add(b.ReadInt32());
                    ProtoReader.EndSubItem(token, b);
                }
                else
                {
                    int prev = b.FieldNumber;
                    do { a.positions.Add(b.ReadInt32()); } while (b.TryReadFieldHeader(prev));
                }
                break;
            case 4:
                if(a == null) { a = new ClaimFragmentResp(); ProtoReader.NoteObject(a, b); }
                a.num = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimFragmentResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimFragmentResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimFreeGiftLotteryResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimFreeGiftLotteryResp)) ThrowUnexpectedSubtype(typeof(ClaimFreeGiftLotteryResp), a.GetType());
        if(a.left_time != default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt64(a.left_time, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimFreeGiftLotteryResp Read(ClaimFreeGiftLotteryResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimFreeGiftLotteryResp(); ProtoReader.NoteObject(a, b); }
                a.left_time = b.ReadInt64();
                break;
            default:
                if(a == null) { a = new ClaimFreeGiftLotteryResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimFreeGiftLotteryResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimInboxResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimInboxResp)) ThrowUnexpectedSubtype(typeof(ClaimInboxResp), a.GetType());
        if (a.inboxInfo != null) foreach (var item in a.inboxInfo)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var token = ProtoWriter.StartSubItem(item, b);
            Write(item, b);
            ProtoWriter.EndSubItem(token, b);
        }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimInboxResp Read(ClaimInboxResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimInboxResp(); ProtoReader.NoteObject(a, b); }
                {
                    int prev = b.FieldNumber;
                    do { var token = ProtoReader.StartSubItem(b); var item = Read((InboxInfo)null, b); ProtoReader.EndSubItem(token, b); a.inboxInfo.Add(item); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new ClaimInboxResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimInboxResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimJackpotReq a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimJackpotReq)) ThrowUnexpectedSubtype(typeof(ClaimJackpotReq), a.GetType());
        if(a.room_id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.room_id, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimJackpotReq Read(ClaimJackpotReq a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimJackpotReq(); ProtoReader.NoteObject(a, b); }
                a.room_id = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimJackpotReq(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimJackpotReq(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimJackpotResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimJackpotResp)) ThrowUnexpectedSubtype(typeof(ClaimJackpotResp), a.GetType());
        if (a.jackpotType != null) foreach (var item in a.jackpotType)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            var token = ProtoWriter.StartSubItem(item, b);
            Write(item, b);
            ProtoWriter.EndSubItem(token, b);
        }
        if(a.room_id != default(int)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, b); ProtoWriter.WriteInt32(a.room_id, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimJackpotResp Read(ClaimJackpotResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimJackpotResp(); ProtoReader.NoteObject(a, b); }
                {
                    int prev = b.FieldNumber;
                    do { var token = ProtoReader.StartSubItem(b); var item = Read((JackpotType)null, b); ProtoReader.EndSubItem(token, b); a.jackpotType.Add(item); } while (b.TryReadFieldHeader(prev));
                }
                break;
            case 2:
                if(a == null) { a = new ClaimJackpotResp(); ProtoReader.NoteObject(a, b); }
                a.room_id = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ClaimJackpotResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimJackpotResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimRedeemReq a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimRedeemReq)) ThrowUnexpectedSubtype(typeof(ClaimRedeemReq), a.GetType());
        if(a.redeem_code != null && a.redeem_code != "") { ProtoWriter.WriteFieldHeader(1, WireType.String, b); ProtoWriter.WriteString(a.redeem_code, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimRedeemReq Read(ClaimRedeemReq a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimRedeemReq(); ProtoReader.NoteObject(a, b); }
                { var tmp = b.ReadString(); if (tmp != null) a.redeem_code = tmp; }
                break;
            default:
                if(a == null) { a = new ClaimRedeemReq(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimRedeemReq(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimRedeemResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimRedeemResp)) ThrowUnexpectedSubtype(typeof(ClaimRedeemResp), a.GetType());
        if(a.desc != null && a.desc != "") { ProtoWriter.WriteFieldHeader(1, WireType.String, b); ProtoWriter.WriteString(a.desc, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static ClaimRedeemResp Read(ClaimRedeemResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ClaimRedeemResp(); ProtoReader.NoteObject(a, b); }
                { var tmp = b.ReadString(); if (tmp != null) a.desc = tmp; }
                break;
            default:
                if(a == null) { a = new ClaimRedeemResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new ClaimRedeemResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(ClaimTournamentPrizeReq a, ProtoWriter b)
    {
        if(a.GetType() != typeof(ClaimTournamentPrizeReq)) ThrowUnexpectedSubtype(typeof(ClaimTournamentPrizeReq), a.GetType());
        if(a.tournament_id != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(a.tournament_id, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static FragmentInfo Read(FragmentInfo a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new FragmentInfo(); ProtoReader.NoteObject(a, b); }
                a.lottery_id = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new FragmentInfo(); ProtoReader.NoteObject(a, b); }
                a.count = b.ReadInt32();
                break;
            case 3:
                if(a == null) { a = new FragmentInfo(); ProtoReader.NoteObject(a, b); }
                if (b.WireType == WireType.String)
                {
                    var token = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Variant, b)) a.positions.Add(b.ReadInt32());
                    ProtoReader.EndSubItem(token, b);
                }
                else
                {
                    int prev = b.FieldNumber;
                    do { a.positions.Add(b.ReadInt32()); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new FragmentInfo(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new FragmentInfo(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(GetRebuyConfigResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(GetRebuyConfigResp)) ThrowUnexpectedSubtype(typeof(GetRebuyConfigResp), a.GetType());
        if (a.positions != null) foreach (var item in a.positions) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt32(item, b); }
        if (a.multiples != null) foreach (var item in a.multiples) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, b); ProtoWriter.WriteDouble(item, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static GetRebuyConfigResp Read(GetRebuyConfigResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new GetRebuyConfigResp(); ProtoReader.NoteObject(a, b); }
                if (b.WireType == WireType.String)
                {
                    var token = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Variant, b)) a.positions.Add(b.ReadInt32());
                    ProtoReader.EndSubItem(token, b);
                }
                else
                {
                    int prev = b.FieldNumber;
                    do { a.positions.Add(b.ReadInt32()); } while (b.TryReadFieldHeader(prev));
                }
                break;
            case 2:
                if(a == null) { a = new GetRebuyConfigResp(); ProtoReader.NoteObject(a, b); }
                if (b.WireType == WireType.String)
                {
                    var token = ProtoReader.StartSubItem(b);
                    while (ProtoReader.HasSubValue(WireType.Fixed64, b)) a.multiples.Add(b.ReadDouble());
                    ProtoReader.EndSubItem(token, b);
                }
                else
                {
                    int prev = b.FieldNumber;
                    do { a.multiples.Add(b.ReadDouble()); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new GetRebuyConfigResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new GetRebuyConfigResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(GetUserAdvConfigResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(GetUserAdvConfigResp)) ThrowUnexpectedSubtype(typeof(GetUserAdvConfigResp), a.GetType());
        if(a.no_pay_suc_close_store != default(double)) { ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.no_pay_suc_close_store, b); }
        if(a.del_adv_sale != default(double)) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.del_adv_sale, b); }
        if(a.receive_houly_bonus != default(double)) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.receive_houly_bonus, b); }
        if(a.spin_sale != default(double)) { ProtoWriter.WriteFieldHeader(4, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.spin_sale, b); }
        if(a.big_win_sale != default(double)) { ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.big_win_sale, b); }
        if(a.room_to_zone1 != default(double)) { ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.room_to_zone1, b); }
        if(a.room_to_zone2 != default(double)) { ProtoWriter.WriteFieldHeader(7, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.room_to_zone2, b); }
        if(a.room_to_zone3 != default(double)) { ProtoWriter.WriteFieldHeader(8, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.room_to_zone3, b); }
        if(a.room_to_zone4 != default(double)) { ProtoWriter.WriteFieldHeader(9, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.room_to_zone4, b); }
        if(a.no_pay_close_store != default(double)) { ProtoWriter.WriteFieldHeader(10, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.no_pay_close_store, b); }
        if(a.no_pay_close_discount != default(double)) { ProtoWriter.WriteFieldHeader(11, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.no_pay_close_discount, b); }
        if(a.open_level1 != default(int)) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, b); ProtoWriter.WriteInt32(a.open_level1, b); }
        if(a.open_level2 != default(int)) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, b); ProtoWriter.WriteInt32(a.open_level2, b); }
        if(a.excite_cooldown != default(int)) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, b); ProtoWriter.WriteInt32(a.excite_cooldown, b); }
        if(a.excite_everyday_times != default(int)) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, b); ProtoWriter.WriteInt32(a.excite_everyday_times, b); }
        if(a.interstitial_cooldown != default(int)) { ProtoWriter.WriteFieldHeader(16, WireType.Variant, b); ProtoWriter.WriteInt32(a.interstitial_cooldown, b); }
        if(a.interstitial_everyday_times != default(int)) { ProtoWriter.WriteFieldHeader(17, WireType.Variant, b); ProtoWriter.WriteInt32(a.interstitial_everyday_times, b); }
        if(a.no_pay_register_day1 != default(int)) { ProtoWriter.WriteFieldHeader(18, WireType.Variant, b); ProtoWriter.WriteInt32(a.no_pay_register_day1, b); }
        if(a.no_pay_register_day2 != default(int)) { ProtoWriter.WriteFieldHeader(19, WireType.Variant, b); ProtoWriter.WriteInt32(a.no_pay_register_day2, b); }
        if(a.even_number_level != default(int)) { ProtoWriter.WriteFieldHeader(20, WireType.Variant, b); ProtoWriter.WriteInt32(a.even_number_level, b); }
        if(a.register_day != default(int)) { ProtoWriter.WriteFieldHeader(21, WireType.Variant, b); ProtoWriter.WriteInt32(a.register_day, b); }
        if(a.spin_sale_times != default(int)) { ProtoWriter.WriteFieldHeader(22, WireType.Variant, b); ProtoWriter.WriteInt32(a.spin_sale_times, b); }
        if(a.initial_chpis != default(int)) { ProtoWriter.WriteFieldHeader(23, WireType.Variant, b); ProtoWriter.WriteInt32(a.initial_chpis, b); }
        if(a.default_bet != default(int)) { ProtoWriter.WriteFieldHeader(24, WireType.Variant, b); ProtoWriter.WriteInt32(a.default_bet, b); }
        if(a.big_win_chance != default(double)) { ProtoWriter.WriteFieldHeader(25, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.big_win_chance, b); }
        if(a.big_win_video_count != default(int)) { ProtoWriter.WriteFieldHeader(26, WireType.Variant, b); ProtoWriter.WriteInt32(a.big_win_video_count, b); }
        if(a.daily_bonus_no_video != default(double)) { ProtoWriter.WriteFieldHeader(27, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.daily_bonus_no_video, b); }
        if(a.big_win_video_cooldown != default(double)) { ProtoWriter.WriteFieldHeader(28, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.big_win_video_cooldown, b); }
        if(a.next_spin_bonus != default(int)) { ProtoWriter.WriteFieldHeader(29, WireType.Variant, b); ProtoWriter.WriteInt32(a.next_spin_bonus, b); }
        if(a.inbox_excite_cooldown != default(int)) { ProtoWriter.WriteFieldHeader(30, WireType.Variant, b); ProtoWriter.WriteInt32(a.inbox_excite_cooldown, b); }
        if(a.betrule != null && a.betrule != "") { ProtoWriter.WriteFieldHeader(31, WireType.String, b); ProtoWriter.WriteString(a.betrule, b); }
        if(a.broken_bonus_level != default(int)) { ProtoWriter.WriteFieldHeader(32, WireType.Variant, b); ProtoWriter.WriteInt32(a.broken_bonus_level, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
    private static GetUserAdvConfigResp Read(GetUserAdvConfigResp a, ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.no_pay_suc_close_store = b.ReadDouble();
                break;
            case 2:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.del_adv_sale = b.ReadDouble();
                break;
            case 3:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.receive_houly_bonus = b.ReadDouble();
                break;
            case 4:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.spin_sale = b.ReadDouble();
                break;
            case 5:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.big_win_sale = b.ReadDouble();
                break;
            case 6:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.room_to_zone1 = b.ReadDouble();
                break;
            case 7:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.room_to_zone2 = b.ReadDouble();
                break;
            case 8:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.room_to_zone3 = b.ReadDouble();
                break;
            case 9:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.room_to_zone4 = b.ReadDouble();
                break;
            case 10:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.no_pay_close_store = b.ReadDouble();
                break;
            case 11:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.no_pay_close_discount = b.ReadDouble();
                break;
            case 12:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.open_level1 = b.ReadInt32();
                break;
            case 13:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.open_level2 = b.ReadInt32();
                break;
            case 14:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.excite_cooldown = b.ReadInt32();
                break;
            case 15:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.excite_everyday_times = b.ReadInt32();
                break;
            case 16:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.interstitial_cooldown = b.ReadInt32();
                break;
            case 17:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.interstitial_everyday_times = b.ReadInt32();
                break;
            case 18:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.no_pay_register_day1 = b.ReadInt32();
                break;
            case 19:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.no_pay_register_day2 = b.ReadInt32();
                break;
            case 20:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.even_number_level = b.ReadInt32();
                break;
            case 21:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.register_day = b.ReadInt32();
                break;
            case 22:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.spin_sale_times = b.ReadInt32();
                break;
            case 23:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.initial_chpis = b.ReadInt32();
                break;
            case 24:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.default_bet = b.ReadInt32();
                break;
            case 25:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.big_win_chance = b.ReadDouble();
                break;
            case 26:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.big_win_video_count = b.ReadInt32();
                break;
            case 27:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.daily_bonus_no_video = b.ReadDouble();
                break;
            case 28:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.big_win_video_cooldown = b.ReadDouble();
                break;
            case 29:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.next_spin_bonus = b.ReadInt32();
                break;
            case 30:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.inbox_excite_cooldown = b.ReadInt32();
                break;
            case 31:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                { var tmp = b.ReadString(); if (tmp != null) a.betrule = tmp; }
                break;
            case 32:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                a.broken_bonus_level = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData(a);
                break;
        }
        if(a == null) { a = new GetUserAdvConfigResp(); ProtoReader.NoteObject(a, b); }
        return a;
    }
    private static void Write(GetUserProfileResp a, ProtoWriter b)
    {
        if(a.GetType() != typeof(GetUserProfileResp)) ThrowUnexpectedSubtype(typeof(GetUserProfileResp), a.GetType());
        if(a.greatest_win != default(long)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, b); ProtoWriter.WriteInt64(a.greatest_win, b); }
        if(a.favorite_game != null && a.favorite_game != "") { ProtoWriter.WriteFieldHeader(2, WireType.String, b); ProtoWriter.WriteString(a.favorite_game, b); }
        if(a.spin_times != default(int)) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, b); ProtoWriter.WriteInt32(a.spin_times, b); }
        if(a.start_date != null && a.start_date != "") { ProtoWriter.WriteFieldHeader(4, WireType.String, b); ProtoWriter.WriteString(a.start_date, b); }
        if(a.greatest_chips != default(long)) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, b); ProtoWriter.WriteInt64(a.greatest_chips, b); }
        if(a.pay_times != default(int)) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, b); ProtoWriter.WriteInt32(a.pay_times, b); }
        if(a.pay_total != default(double)) { ProtoWriter.WriteFieldHeader(7, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.pay_total, b); }
        if(a.is_del_adv != default(bool)) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, b); ProtoWriter.WriteBoolean(a.is_del_adv, b); }
        if(a.max_pay != default(double)) { ProtoWriter.WriteFieldHeader(9, WireType.Fixed64, b); ProtoWriter.WriteDouble(a.max_pay, b); }
        ProtoWriter.AppendExtensionData(a, b);
    }
}
