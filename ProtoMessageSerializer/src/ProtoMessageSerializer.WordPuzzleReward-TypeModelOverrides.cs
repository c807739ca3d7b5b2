/*
 * Serves as a hand-written protobuf-net TypeModel: it maps each message type to an integer key and
 * routes serialization and deserialization through per-type Write and Read methods chosen by that
 * key. GetKeyImpl turns a Type into its key by looking it up in knownTypes, and the base TypeModel
 * then passes that key to Serialize or Deserialize, whose switches cast the object and call the
 * matching overload. Keys 0 to 114 follow the alphabetical order of the type names, so the numbers
 * stored in knownTypes and the case labels in both switches must stay in step. The Read shown here
 * decodes WordPuzzleReward.
 */
using System;
using ProtoBuf.Serializers;
using ProtoBuf;

public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes one WordPuzzleReward from the reader's current message. If value is not null,
    /// incoming fields are merged into that instance; if it is null, a new instance is created. The
    /// result is returned either way, and callers should use the returned object. Only field 1 is
    /// mapped to a member. Every other field number goes to extension data on the same object, so a
    /// newer sender's extra fields do not break this reader.
    /// </summary>
    private static ProtoMessage.WordPuzzleReward Read(ProtoMessage.WordPuzzleReward value, ProtoBuf.ProtoReader source)
    {
        // Holds the field number of the current header; it is also the switch value.
        int num;
        // ReadFieldHeader returns 0 when the message ends, so the loop stops at the message
        // boundary. Worked example: the bytes 08 05 give header 0x08, which is field 1 with varint
        // wire type ((1 << 3) | 0). The loop enters case 1 and reads 5, then sees the end and
        // exits.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Dispatches on the field number only. The wire type is checked by the reader's typed
            // read calls, not here.
            switch (num)
            {
                // Field 1 maps to puzzle. If field 1 appears more than once, each occurrence
                // overwrites the last, so the final value on the wire wins. This matches
                // protobuf's rule for repeated scalar fields.
                case 1:
                    {
                        // The object is created only when a field actually arrives. NoteObject
                        // registers it with the reader straight after construction, before any
                        // data is read into it, so reference tracking in protobuf-net can resolve
                        // it if another part of the stream refers back to it.
                        if (value == null) { value = new ProtoMessage.WordPuzzleReward(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // Reads a varint as a 32-bit signed integer. In the example above this
                        // yields 5.
                        var field = source.ReadInt32();
                        // Assigns the decoded number to the object's puzzle member; there is no
                        // range check, so any int value is accepted.
                        value.puzzle = field;
                    }
                    break;
                // Reached for any field number other than 1, for example a field 2 added later by
                // a newer schema.
                default:
                    {
                        // The same lazy creation as in case 1 is applied here, so a message that
                        // holds only unknown fields still produces an instance to attach them to.
                        if (value == null) { value = new ProtoMessage.WordPuzzleReward(); ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // Copies the unread field from the reader into the object's extension data
                        // instead of skipping it, so it can be written back out later. It also
                        // advances the reader past the field, which the loop needs to reach the
                        // next header.
                        source.AppendExtensionData(value);
                    }
                    break;
            }
        }
        // Covers the empty-message case. If the stream ends before any field and no instance was
        // passed in, a new WordPuzzleReward is still created and noted, so Read never returns
        // null. In that case puzzle keeps whatever default the type gives it.
        if (value == null) { value = new ProtoMessage.WordPuzzleReward(); ProtoBuf.ProtoReader.NoteObject(value, source); }
        // Returns the instance that was passed in or the one created here, now holding every field
        // seen before the end header.
        return value;
    }
    /// <summary>
    /// Turns a runtime Type into the key that Serialize and Deserialize switch on. The lookup is
    /// exact on the Type object, so a subclass of a listed type gets no key of its own unless it is
    /// in knownTypes as well.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        // A hit returns the stored key, which must equal the case label for the same type in both
        // switches below. For example, WordPuzzleReward must map to 114 here for its data to reach
        // the Read above.
        if (knownTypes.TryGetValue(type, out var result))
        {
            return result;
        }

        // -1 tells the base TypeModel that the type is not known to this model; no key in the
        // switches is negative.
        return -1;
    }

    /// <summary>
    /// Writes value to dest using the Write overload chosen by key. The key should come from
    /// GetKeyImpl for value's type. If key and type disagree, the cast in the selected case throws
    /// InvalidCastException before anything is written.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
    {
        // Keys 0 to 114 each have exactly one case. A key outside that range matches no case, and
        // the method returns without writing anything.
        switch (key)
        {
            // Key 0 is the first type in alphabetical order. Inserting a new type anywhere but the
            // end would shift every later key, so this switch, the one in Deserialize and the
            // knownTypes entries would all need renumbering together.
            case 0:
                Write((ProtoMessage.AnalysisLogReq)value, dest);
                break;
            case 1:
                Write((ProtoMessage.BankruptReq)value, dest);
                break;
            case 2:
                Write((ProtoMessage.BannerInfo)value, dest);
                break;
            // JackpotType gets a Write overload like every other entry, so the model handles it as
            // a message type.
            case 3:
                Write((ProtoMessage.BetConfig)value, dest);
                break;
            case 4:
                Write((ProtoMessage.BetOption)value, dest);
                break;
            case 5:
                Write((ProtoMessage.BigWinBroadcastResp)value, dest);
                break;
            case 6:
                Write((ProtoMessage.BonusInfo)value, dest);
                break;
            case 7:
                Write((ProtoMessage.BonusLeftTimeResp)value, dest);
                break;
            case 8:
                Write((ProtoMessage.ChipInfo)value, dest);
                break;
            case 9:
                Write((ProtoMessage.ClaimChallengePrizeReq)value, dest);
                break;
            case 10:
                Write((ProtoMessage.ClaimChallengePrizeResp)value, dest);
                break;
            case 11:
                Write((ProtoMessage.ClaimChristmasChallengePrizeReq)value, dest);
                break;
            case 12:
                Write((ProtoMessage.ClaimChristmasChallengePrizeResp)value, dest);
                break;
            case 13:
                Write((ProtoMessage.ClaimFragmentReq)value, dest);
                break;
            case 14:
                Write((ProtoMessage.ClaimFragmentResp)value, dest);
                break;
            case 15:
                Write((ProtoMessage.ClaimFreeGiftLotteryResp)value, dest);
                break;
            case 16:
                Write((ProtoMessage.ClaimInboxResp)value, dest);
                break;
            case 17:
                Write((ProtoMessage.ClaimJackpotReq)value, dest);
                break;
            case 18:
                Write((ProtoMessage.ClaimJackpotResp)value, dest);
                break;
            case 19:
                Write((ProtoMessage.ClaimRedeemReq)value, dest);
                break;
            case 20:
                Write((ProtoMessage.ClaimRedeemResp)value, dest);
                break;
            case 21:
                Write((ProtoMessage.ClaimTournamentPrizeReq)value, dest);
                break;
            // Keys 111 to 114 cover the four WordPuzzle types. Their order follows the names, so
            // Progress comes before Put.
            case 22:
                Write((ProtoMessage.ClaimTournamentPrizeResp)value, dest);
                break;
            case 23:
                Write((ProtoMessage.ClaimUserChallengeResp)value, dest);
                break;
            case 24:
                Write((ProtoMessage.ClaimUserChristmasChallengeResp)value, dest);
                break;
            case 25:
                Write((ProtoMessage.ClaimUserTournamentResp)value, dest);
                break;
            case 26:
                Write((ProtoMessage.ClaimUserWinnerChallengeResp)value, dest);
                break;
            case 27:
                Write((ProtoMessage.ClaimVideoOtherBonusReq)value, dest);
                break;
            case 28:
                Write((ProtoMessage.ClaimVideoOtherBonusResp)value, dest);
                break;
            case 29:
                Write((ProtoMessage.ClaimWinnerChallengePrizeReq)value, dest);
                break;
            case 30:
                Write((ProtoMessage.ClaimWinnerChallengePrizeResp)value, dest);
                break;
            case 31:
                Write((ProtoMessage.CollectedWord)value, dest);
                break;
            case 32:
                Write((ProtoMessage.DailyBonusCollectReq)value, dest);
                break;
            case 33:
                Write((ProtoMessage.DailyBonusCollectResp)value, dest);
                break;
            case 34:
                Write((ProtoMessage.DailyBonusReq)value, dest);
                break;
            case 35:
                Write((ProtoMessage.DailyBonusResp)value, dest);
                break;
            case 36:
                Write((ProtoMessage.DiamondJackpot)value, dest);
                break;
            case 37:
                Write((ProtoMessage.DiceGameResp)value, dest);
                break;
            case 38:
                Write((ProtoMessage.DoubleSingleWinInfo)value, dest);
                break;
            case 39:
                Write((ProtoMessage.DoubleSingleWinResp)value, dest);
                break;
            case 40:
                Write((ProtoMessage.EditUserInfoReq)value, dest);
                break;
            case 41:
                Write((ProtoMessage.EditUserInfoResp)value, dest);
                break;
            case 42:
                Write((ProtoMessage.EmailBonusReq)value, dest);
                break;
            case 43:
                Write((ProtoMessage.Error)value, dest);
                break;
            case 44:
                Write((ProtoMessage.FragmentInfo)value, dest);
                break;
            case 45:
                Write((ProtoMessage.GetRebuyConfigResp)value, dest);
                break;
            case 46:
                Write((ProtoMessage.GetUserAdvConfigResp)value, dest);
                break;
            case 47:
                Write((ProtoMessage.GetUserProfileResp)value, dest);
                break;
            case 48:
                Write((ProtoMessage.HighestSingleWin)value, dest);
                break;
            case 49:
                Write((ProtoMessage.HourlyBonusResp)value, dest);
                break;
            case 50:
                Write((ProtoMessage.HourlyBonusSpinResp)value, dest);
                break;
            case 51:
                Write((ProtoMessage.InboxInfo)value, dest);
                break;
            case 52:
                Write((ProtoMessage.Item)value, dest);
                break;
            case 53:
                Write((ProtoMessage.ItemsResp)value, dest);
                break;
            case 54:
                Write((ProtoMessage.JackpotConfig)value, dest);
                break;
            case 55:
                Write((ProtoMessage.JackpotInfo)value, dest);
                break;
            case 56:
                Write((ProtoMessage.JackpotType)value, dest);
                break;
            case 57:
                Write((ProtoMessage.JoinLotteryResp)value, dest);
                break;
            case 58:
                Write((ProtoMessage.JoinRoomReq)value, dest);
                break;
            case 59:
                Write((ProtoMessage.JoinRoomResp)value, dest);
                break;
            case 60:
                Write((ProtoMessage.JoinZoneResp)value, dest);
                break;
            case 61:
                Write((ProtoMessage.LinePay)value, dest);
                break;
            case 62:
                Write((ProtoMessage.LoginReq)value, dest);
                break;
            case 63:
                Write((ProtoMessage.MachineInfo)value, dest);
                break;
            case 64:
                Write((ProtoMessage.MagnetsJackpot)value, dest);
                break;
            case 65:
                Write((ProtoMessage.MammothJackpot)value, dest);
                break;
            case 66:
                Write((ProtoMessage.MammothMiniGameReq)value, dest);
                break;
            case 67:
                Write((ProtoMessage.MammothMiniGameResp)value, dest);
                break;
            case 68:
                Write((ProtoMessage.NoviceReward)value, dest);
                break;
            case 69:
                Write((ProtoMessage.OrderReq)value, dest);
                break;
            case 70:
                Write((ProtoMessage.OrderResp)value, dest);
                break;
            case 71:
                Write((ProtoMessage.PlayBonusReq)value, dest);
                break;
            case 72:
                Write((ProtoMessage.PlayBonusResp)value, dest);
                break;
            case 73:
                Write((ProtoMessage.PlayChristmasBonusResp)value, dest);
                break;
            case 74:
                Write((ProtoMessage.PlayLotteryReq)value, dest);
                break;
            case 75:
                Write((ProtoMessage.PlayLotteryResp)value, dest);
                break;
            case 76:
                Write((ProtoMessage.PlayRebuyReq)value, dest);
                break;
            case 77:
                Write((ProtoMessage.PlayRebuyResp)value, dest);
                break;
            case 78:
                Write((ProtoMessage.PromoteInfo)value, dest);
                break;
            case 79:
                Write((ProtoMessage.PromoteInfoResp)value, dest);
                break;
            case 80:
                Write((ProtoMessage.PromotionInfo)value, dest);
                break;
            case 81:
                Write((ProtoMessage.PromotionInfoReq)value, dest);
                break;
            case 82:
                Write((ProtoMessage.PromotionInfoResp)value, dest);
                break;
            case 83:
                Write((ProtoMessage.Puzzle)value, dest);
                break;
            case 84:
                Write((ProtoMessage.ReadInboxReq)value, dest);
                break;
            case 85:
                Write((ProtoMessage.SpinReq)value, dest);
                break;
            case 86:
                Write((ProtoMessage.SpinResp)value, dest);
                break;
            case 87:
                Write((ProtoMessage.StripInfo)value, dest);
                break;
            case 88:
                Write((ProtoMessage.Success)value, dest);
                break;
            case 89:
                Write((ProtoMessage.Tournament)value, dest);
                break;
            case 90:
                Write((ProtoMessage.TournamentInfoReq)value, dest);
                break;
            case 91:
                Write((ProtoMessage.TournamentInfoResp)value, dest);
                break;
            case 92:
                Write((ProtoMessage.UpdateChallengeResp)value, dest);
                break;
            case 93:
                Write((ProtoMessage.UpdateChipsResp)value, dest);
                break;
            case 94:
                Write((ProtoMessage.UpdateChristmasChallengeResp)value, dest);
                break;
            case 95:
                Write((ProtoMessage.UpdateExpResp)value, dest);
                break;
            case 96:
                Write((ProtoMessage.UpdateFortuneBoosterResp)value, dest);
                break;
            case 97:
                Write((ProtoMessage.UpdateInboxNumResp)value, dest);
                break;
            case 98:
                Write((ProtoMessage.UpdateJackpotResp)value, dest);
                break;
            case 99:
                Write((ProtoMessage.UpdateLotteryTicketResp)value, dest);
                break;
            case 100:
                Write((ProtoMessage.UpdateTournamentResp)value, dest);
                break;
            case 101:
                Write((ProtoMessage.UpdateUserAddRewardResp)value, dest);
                break;
            case 102:
                Write((ProtoMessage.UpdateWelcomeBackBonusResp)value, dest);
                break;
            case 103:
                Write((ProtoMessage.UpdateWinnerChallengeResp)value, dest);
                break;
            case 104:
                Write((ProtoMessage.UserBrokenReq)value, dest);
                break;
            case 105:
                Write((ProtoMessage.UserChallenge)value, dest);
                break;
            case 106:
                Write((ProtoMessage.UserChristmasChallenge)value, dest);
                break;
            case 107:
                Write((ProtoMessage.UserInfo)value, dest);
                break;
            case 108:
                Write((ProtoMessage.UserRatingReq)value, dest);
                break;
            case 109:
                Write((ProtoMessage.WickedJackpot)value, dest);
                break;
            case 110:
                Write((ProtoMessage.WinnerChallenge)value, dest);
                break;
            case 111:
                Write((ProtoMessage.WordPuzzleCollected)value, dest);
                break;
            case 112:
                Write((ProtoMessage.WordPuzzleProgress)value, dest);
                break;
            case 113:
                Write((ProtoMessage.WordPuzzlePut)value, dest);
                break;
            case 114:
                // The last key. It pairs with the Write overload for the type whose Read is
                // defined at the top of this class.
                Write((ProtoMessage.WordPuzzleReward)value, dest);
                break;
        }
    }

    /// <summary>
    /// Decodes a message of the type selected by key and returns it boxed as object. value is
    /// either null, which makes the Read create a new instance, or an existing instance of that
    /// type for the fields to merge into. The cast to the target type accepts null, so a fresh
    /// decode needs no instance.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source)
    {
        // The key-to-type mapping here must stay identical to the one in Serialize, or data
        // written under one type would be read back as another.
        switch (key)
        {
            // Each case returns straight away, so no case falls through to the next and none needs
            // a break.
            case 0:
                return Read((ProtoMessage.AnalysisLogReq)value, source);
            case 1:
                return Read((ProtoMessage.BankruptReq)value, source);
            case 2:
                return Read((ProtoMessage.BannerInfo)value, source);
            case 3:
                return Read((ProtoMessage.BetConfig)value, source);
            case 4:
                return Read((ProtoMessage.BetOption)value, source);
            case 5:
                return Read((ProtoMessage.BigWinBroadcastResp)value, source);
            case 6:
                return Read((ProtoMessage.BonusInfo)value, source);
            case 7:
                return Read((ProtoMessage.BonusLeftTimeResp)value, source);
            case 8:
                return Read((ProtoMessage.ChipInfo)value, source);
            case 9:
                return Read((ProtoMessage.ClaimChallengePrizeReq)value, source);
            case 10:
                return Read((ProtoMessage.ClaimChallengePrizeResp)value, source);
            case 11:
                return Read((ProtoMessage.ClaimChristmasChallengePrizeReq)value, source);
            case 12:
                return Read((ProtoMessage.ClaimChristmasChallengePrizeResp)value, source);
            case 13:
                return Read((ProtoMessage.ClaimFragmentReq)value, source);
            case 14:
                return Read((ProtoMessage.ClaimFragmentResp)value, source);
            case 15:
                return Read((ProtoMessage.ClaimFreeGiftLotteryResp)value, source);
            case 16:
                return Read((ProtoMessage.ClaimInboxResp)value, source);
            case 17:
                return Read((ProtoMessage.ClaimJackpotReq)value, source);
            case 18:
                return Read((ProtoMessage.ClaimJackpotResp)value, source);
            case 19:
                return Read((ProtoMessage.ClaimRedeemReq)value, source);
            case 20:
                return Read((ProtoMessage.ClaimRedeemResp)value, source);
            case 21:
                return Read((ProtoMessage.ClaimTournamentPrizeReq)value, source);
            case 22:
                return Read((ProtoMessage.ClaimTournamentPrizeResp)value, source);
            case 23:
                return Read((ProtoMessage.ClaimUserChallengeResp)value, source);
            case 24:
                return Read((ProtoMessage.ClaimUserChristmasChallengeResp)value, source);
            case 25:
                return Read((ProtoMessage.ClaimUserTournamentResp)value, source);
            case 26:
                return Read((ProtoMessage.ClaimUserWinnerChallengeResp)value, source);
            case 27:
                return Read((ProtoMessage.ClaimVideoOtherBonusReq)value, source);
            case 28:
                return Read((ProtoMessage.ClaimVideoOtherBonusResp)value, source);
            case 29:
                return Read((ProtoMessage.ClaimWinnerChallengePrizeReq)value, source);
            case 30:
                return Read((ProtoMessage.ClaimWinnerChallengePrizeResp)value, source);
            case 31:
                return Read((ProtoMessage.CollectedWord)value, source);
            case 32:
                return Read((ProtoMessage.DailyBonusCollectReq)value, source);
            case 33:
                return Read((ProtoMessage.DailyBonusCollectResp)value, source);
            case 34:
                return Read((ProtoMessage.DailyBonusReq)value, source);
            case 35:
                return Read((ProtoMessage.DailyBonusResp)value, source);
            case 36:
                return Read((ProtoMessage.DiamondJackpot)value, source);
            case 37:
                return Read((ProtoMessage.DiceGameResp)value, source);
            case 38:
                return Read((ProtoMessage.DoubleSingleWinInfo)value, source);
            case 39:
                return Read((ProtoMessage.DoubleSingleWinResp)value, source);
            case 40:
                return Read((ProtoMessage.EditUserInfoReq)value, source);
            case 41:
                return Read((ProtoMessage.EditUserInfoResp)value, source);
            case 42:
                return Read((ProtoMessage.EmailBonusReq)value, source);
            case 43:
                // Key 43 is the type named Error. It is decoded the same way as the other keys,
                // and receiving it does not itself throw.
                return Read((ProtoMessage.Error)value, source);
            case 44:
                return Read((ProtoMessage.FragmentInfo)value, source);
            case 45:
                return Read((ProtoMessage.GetRebuyConfigResp)value, source);
            case 46:
                return Read((ProtoMessage.GetUserAdvConfigResp)value, source);
            case 47:
                return Read((ProtoMessage.GetUserProfileResp)value, source);
            case 48:
                return Read((ProtoMessage.HighestSingleWin)value, source);
            case 49:
                return Read((ProtoMessage.HourlyBonusResp)value, source);
            case 50:
                return Read((ProtoMessage.HourlyBonusSpinResp)value, source);
            case 51:
                return Read((ProtoMessage.InboxInfo)value, source);
            case 52:
                return Read((ProtoMessage.Item)value, source);
            case 53:
                return Read((ProtoMessage.ItemsResp)value, source);
            case 54:
                return Read((ProtoMessage.JackpotConfig)value, source);
            case 55:
                return Read((ProtoMessage.JackpotInfo)value, source);
            case 56:
                return Read((ProtoMessage.JackpotType)value, source);
            case 57:
                return Read((ProtoMessage.JoinLotteryResp)value, source);
            case 58:
                return Read((ProtoMessage.JoinRoomReq)value, source);
            case 59:
                return Read((ProtoMessage.JoinRoomResp)value, source);
            case 60:
                return Read((ProtoMessage.JoinZoneResp)value, source);
            case 61:
                return Read((ProtoMessage.LinePay)value, source);
            case 62:
                return Read((ProtoMessage.LoginReq)value, source);
            case 63:
                return Read((ProtoMessage.MachineInfo)value, source);
            case 64:
                return Read((ProtoMessage.MagnetsJackpot)value, source);
            case 65:
                return Read((ProtoMessage.MammothJackpot)value, source);
            case 66:
                return Read((ProtoMessage.MammothMiniGameReq)value, source);
            case 67:
                return Read((ProtoMessage.MammothMiniGameResp)value, source);
            case 68:
                return Read((ProtoMessage.NoviceReward)value, source);
            case 69:
                return Read((ProtoMessage.OrderReq)value, source);
            case 70:
                return Read((ProtoMessage.OrderResp)value, source);
            case 71:
                return Read((ProtoMessage.PlayBonusReq)value, source);
            case 72:
                return Read((ProtoMessage.PlayBonusResp)value, source);
            case 73:
                return Read((ProtoMessage.PlayChristmasBonusResp)value, source);
            case 74:
                return Read((ProtoMessage.PlayLotteryReq)value, source);
            case 75:
                return Read((ProtoMessage.PlayLotteryResp)value, source);
            case 76:
                return Read((ProtoMessage.PlayRebuyReq)value, source);
            case 77:
                return Read((ProtoMessage.PlayRebuyResp)value, source);
            case 78:
                return Read((ProtoMessage.PromoteInfo)value, source);
            case 79:
                return Read((ProtoMessage.PromoteInfoResp)value, source);
            case 80:
                return Read((ProtoMessage.PromotionInfo)value, source);
            case 81:
                return Read((ProtoMessage.PromotionInfoReq)value, source);
            case 82:
                return Read((ProtoMessage.PromotionInfoResp)value, source);
            case 83:
                // Key 83 is the type named Puzzle. It is a different type from the WordPuzzle ones
                // at keys 111 to 114.
                return Read((ProtoMessage.Puzzle)value, source);
            case 84:
                return Read((ProtoMessage.ReadInboxReq)value, source);
            case 85:
                return Read((ProtoMessage.SpinReq)value, source);
            case 86:
                return Read((ProtoMessage.SpinResp)value, source);
            case 87:
                return Read((ProtoMessage.StripInfo)value, source);
            case 88:
                return Read((ProtoMessage.Success)value, source);
            case 89:
                return Read((ProtoMessage.Tournament)value, source);
            case 90:
                return Read((ProtoMessage.TournamentInfoReq)value, source);
            case 91:
                return Read((ProtoMessage.TournamentInfoResp)value, source);
            case 92:
                return Read((ProtoMessage.UpdateChallengeResp)value, source);
            case 93:
                return Read((ProtoMessage.UpdateChipsResp)value, source);
            case 94:
                return Read((ProtoMessage.UpdateChristmasChallengeResp)value, source);
            case 95:
                return Read((ProtoMessage.UpdateExpResp)value, source);
            case 96:
                return Read((ProtoMessage.UpdateFortuneBoosterResp)value, source);
            case 97:
                return Read((ProtoMessage.UpdateInboxNumResp)value, source);
            case 98:
                return Read((ProtoMessage.UpdateJackpotResp)value, source);
            case 99:
                return Read((ProtoMessage.UpdateLotteryTicketResp)value, source);
            case 100:
                return Read((ProtoMessage.UpdateTournamentResp)value, source);
            case 101:
                return Read((ProtoMessage.UpdateUserAddRewardResp)value, source);
            case 102:
                return Read((ProtoMessage.UpdateWelcomeBackBonusResp)value, source);
            case 103:
                return Read((ProtoMessage.UpdateWinnerChallengeResp)value, source);
            case 104:
                return Read((ProtoMessage.UserBrokenReq)value, source);
            case 105:
                return Read((ProtoMessage.UserChallenge)value, source);
            case 106:
                return Read((ProtoMessage.UserChristmasChallenge)value, source);
            case 107:
                return Read((ProtoMessage.UserInfo)value, source);
            case 108:
                return Read((ProtoMessage.UserRatingReq)value, source);
            case 109:
                return Read((ProtoMessage.WickedJackpot)value, source);
            case 110:
                return Read((ProtoMessage.WinnerChallenge)value, source);
            case 111:
                return Read((ProtoMessage.WordPuzzleCollected)value, source);
            case 112:
                return Read((ProtoMessage.WordPuzzleProgress)value, source);
            case 113:
                return Read((ProtoMessage.WordPuzzlePut)value, source);
            case 114:
                // Routes to the WordPuzzleReward Read at the top of this class. That Read returns
                // a non-null instance even for an empty message, so this case never returns null.
                return Read((ProtoMessage.WordPuzzleReward)value, source);
        }

        // Reached only for a key with no case. The caller gets null rather than an exception, so
        // it must check for null.
        return null;
    }
}
