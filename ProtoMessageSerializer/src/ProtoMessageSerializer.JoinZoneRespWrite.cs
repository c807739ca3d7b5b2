/*
 * Serializes a ProtoMessage.JoinZoneResp onto a protobuf-net ProtoWriter by hand, writing each
 * field as a tag header followed by its value, in ascending field-number order. Write is one
 * overload in a partial TypeModel class. Nested MachineInfo, UserInfo and BannerInfo values are
 * passed to their own Write overloads between StartSubItem and EndSubItem, which frame them as
 * length-delimited sub-messages. Scalar fields that hold their default value are left out, and
 * repeated fields emit one header per element. The caller owns the writer and its position, and
 * this method only appends to it.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
#pragma warning disable CS1591, CS0612, CS3021
using ProtoBuf.Serializers;

public sealed partial class ProtoMessageSerializer : TypeModel
{
    #region Sub-type serialization code
    private static void Write(global::ProtoMessage.JoinZoneResp obj, ProtoWriter writer)
    {
        // The check compares exact runtime types rather than assignability, so an instance of any
        // subclass reaches ThrowUnexpectedSubtype before a single byte is written.
        if ((object)obj.GetType() != (object)typeof(global::ProtoMessage.JoinZoneResp)) TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.JoinZoneResp), obj.GetType());

        // A null list writes nothing, and so does an empty list, because the loop never runs. Each
        // element gets its own header with wire type String (length-delimited), so the tag byte is
        // (1<<3)|2 = 10.
        if (obj.machine_info != null)
        {
            foreach (global::ProtoMessage.MachineInfo item in obj.machine_info)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The token returned here must go to EndSubItem after the nested Write returns, so
                // the writer can close the sub-message's length framing. Tokens have to be ended
                // in the reverse order they were started.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                // Overload resolution picks the Write for MachineInfo, which writes the element's
                // own fields inside the open sub-item.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (obj.daily_bonus != null)
        {
            // Repeated ints are written unpacked, with one header per value. A list of three
            // values produces three separate field-3 entries, not one length-prefixed block. No
            // field numbered 2 is written anywhere in this method.
            foreach (int item in obj.daily_bonus)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        // A zero value writes no bytes, and a reader treats the absent field as zero. The header
        // for this field is (4<<3)|0 = 32, which fits in one byte.
        if (obj.hourly_bonus_cycle != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            // A negative int32 written as a varint is sign-extended, so it costs ten bytes instead
            // of the usual one to five.
            ProtoWriter.WriteInt32(obj.hourly_bonus_cycle, writer);
        }
        // The 64-bit fields are compared against 0L and written with WriteInt64. Otherwise they
        // follow the same rule: omitted when zero.
        if (obj.hourly_bonus_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.hourly_bonus_left_time, writer);
        }
        if (obj.hourly_bonus != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.hourly_bonus, writer);
        }
        // A single nested message is framed the same way as the list elements above, but under
        // field 7. A null user_info is simply absent from the output.
        if (obj.user_info != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(obj.user_info, writer);
            Write(obj.user_info, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        if (obj.daily_bonus_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.daily_bonus_left_time, writer);
        }
        if (obj.hourly_bonus_list != null)
        {
            foreach (int item in obj.hourly_bonus_list)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        if (obj.chips != 0L)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.chips, writer);
        }
        if (obj.exp != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.exp, writer);
        }
        if (obj.need_exp != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.need_exp, writer);
        }
        if (obj.game_level != 0)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.game_level, writer);
        }
        if (obj.hourly_bonus_count != 0)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.hourly_bonus_count, writer);
        }
        // Field 15 is the last whose header fits in one byte: (15<<3)|0 = 120. From field 16
        // onward the tag value is 128 or more, so it takes two varint bytes.
        if (obj.vedio_bonus_left_time != 0)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.vedio_bonus_left_time, writer);
        }
        if (obj.bankrupt_bonus_left_time != 0)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.bankrupt_bonus_left_time, writer);
        }
        if (obj.facebook_binding_bonus != 0)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.facebook_binding_bonus, writer);
        }
        if (obj.bankrupt_bonus != 0)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.bankrupt_bonus, writer);
        }
        // Null and empty strings are both skipped, so a reader cannot tell them apart, and both
        // come back as the field's default.
        if (obj.email != null && obj.email != "")
        {
            ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
            ProtoWriter.WriteString(obj.email, writer);
        }
        if (obj.sns_user_id != null && obj.sns_user_id != "")
        {
            ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
            ProtoWriter.WriteString(obj.sns_user_id, writer);
        }
        // Booleans are written only when true, as varint 1. A false value produces no bytes at
        // all.
        if (obj.is_new_user)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.is_new_user, writer);
        }
        if (obj.rate_bonus != 0)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.rate_bonus, writer);
        }
        if (obj.email_bonus != 0)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.email_bonus, writer);
        }
        if (obj.vedio_bonus != 0)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.vedio_bonus, writer);
        }
        if (obj.FB_event_open)
        {
            ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.FB_event_open, writer);
        }
        if (obj.vedio_bonus_left_count != 0L)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.vedio_bonus_left_count, writer);
        }
        if (obj.promotion_ads_count != 0)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.promotion_ads_count, writer);
        }
        if (obj.word_puzzle_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.word_puzzle_left_time, writer);
        }
        if (obj.sys_version != 0)
        {
            ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.sys_version, writer);
        }
        if (obj.winner_challenge_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.winner_challenge_left_time, writer);
        }
        if (obj.challenge_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.challenge_left_time, writer);
        }
        // This list follows the same unpacked pattern as daily_bonus, with one field-32 header per
        // machine entry. Each of those headers is two bytes long.
        if (obj.user_rated_machines != null)
        {
            foreach (int item in obj.user_rated_machines)
            {
                ProtoWriter.WriteFieldHeader(32, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        if (obj.hourly_bonus_double_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(33, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.hourly_bonus_double_left_time, writer);
        }
        if (obj.free_gift_lottery_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(34, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.free_gift_lottery_left_time, writer);
        }
        if (obj.is_collect_lottery)
        {
            ProtoWriter.WriteFieldHeader(35, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.is_collect_lottery, writer);
        }
        if (obj.copper_num != 0L)
        {
            ProtoWriter.WriteFieldHeader(36, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.copper_num, writer);
        }
        if (obj.silver_num != 0L)
        {
            ProtoWriter.WriteFieldHeader(37, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.silver_num, writer);
        }
        if (obj.gold_num != 0L)
        {
            ProtoWriter.WriteFieldHeader(38, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.gold_num, writer);
        }
        if (obj.is_lottery)
        {
            ProtoWriter.WriteFieldHeader(39, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.is_lottery, writer);
        }
        if (obj.holiday_gift_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(40, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.holiday_gift_left_time, writer);
        }
        if (obj.holiday_gift_url != null && obj.holiday_gift_url != "")
        {
            ProtoWriter.WriteFieldHeader(41, WireType.String, writer);
            ProtoWriter.WriteString(obj.holiday_gift_url, writer);
        }
        if (obj.holiday_gift_model != 0)
        {
            ProtoWriter.WriteFieldHeader(42, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.holiday_gift_model, writer);
        }
        // Each banner becomes its own length-delimited field-43 entry. A reader therefore sees
        // them in the same order as the list.
        if (obj.banner_info != null)
        {
            foreach (global::ProtoMessage.BannerInfo item in obj.banner_info)
            {
                ProtoWriter.WriteFieldHeader(43, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (obj.continue_days != 0)
        {
            ProtoWriter.WriteFieldHeader(44, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.continue_days, writer);
        }
        // A double is written as Fixed64, eight little-endian bytes. The != 0D test lets NaN
        // through, because NaN compares unequal to everything, but it skips negative zero, which
        // equals 0D.
        if (obj.holiday_price != 0D)
        {
            // The tag is (45<<3)|1 = 361, which is written as two varint bytes.
            ProtoWriter.WriteFieldHeader(45, WireType.Fixed64, writer);
            ProtoWriter.WriteDouble(obj.holiday_price, writer);
        }
        if (obj.holiday_interval_days != 0)
        {
            ProtoWriter.WriteFieldHeader(46, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.holiday_interval_days, writer);
        }
        if (obj.guide_machine_id != 0)
        {
            ProtoWriter.WriteFieldHeader(47, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.guide_machine_id, writer);
        }
        if (obj.guide_machine_url != null && obj.guide_machine_url != "")
        {
            ProtoWriter.WriteFieldHeader(48, WireType.String, writer);
            ProtoWriter.WriteString(obj.guide_machine_url, writer);
        }
        if (obj.tournament_left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(49, WireType.Variant, writer);
            ProtoWriter.WriteInt64(obj.tournament_left_time, writer);
        }
        // Like the other flags, isRedeem is written as field 50 only when true.
        if (obj.isRedeem)
        {
            ProtoWriter.WriteFieldHeader(50, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.isRedeem, writer);
        }
        if (obj.broken_left != 0)
        {
            ProtoWriter.WriteFieldHeader(51, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.broken_left, writer);
        }
        if (obj.exchange_first_machine)
        {
            ProtoWriter.WriteFieldHeader(52, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.exchange_first_machine, writer);
        }
        // Runs after every known field, so any extension data held by obj is appended at the end
        // of the message, following field 52.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    #endregion

}
