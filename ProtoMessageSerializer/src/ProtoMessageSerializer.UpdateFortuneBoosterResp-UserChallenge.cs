/*
 * Encodes and decodes ten message types to and from the protobuf wire format through paired static
 * Write and Read overloads on a TypeModel subclass. Each Write first rejects any object whose
 * runtime type is not exactly the declared type. It then emits the known fields in ascending
 * field-number order, skipping any field that holds its default (zero, false, null or empty
 * string), and ends by appending unknown fields kept from an earlier read. Each Read loops over
 * field headers until the reader reports none left and dispatches on the field number. It creates
 * and registers the target instance only when first needed, so passing null yields a fresh object
 * while passing an existing one merges into it. Unrecognized field numbers are stored as extension
 * data, so a later Write of the same object puts them back on the wire.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoMessageSerializer : TypeModel
{
    /// <summary>
    /// Serializes up to four fields: item as field 1 (length-delimited), win_sum as field 2 (varint
    /// int64), mul as field 3 (varint int32) and command as field 4 (length-delimited). When every
    /// field holds its default and no extension data was stored, the method writes no bytes at all.
    /// </summary>
    private static void Write(ProtoMessage.UpdateFortuneBoosterResp value, ProtoWriter writer)
    {
        // The comparison uses the exact runtime type, not an is-check, because this method knows
        // only the four fields above. A derived object would have any extra members of its own
        // left out, so ThrowUnexpectedSubtype is called for any type other than
        // UpdateFortuneBoosterResp itself.
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateFortuneBoosterResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateFortuneBoosterResp), value.GetType());
        }
        string text = value.item;
        // Null and empty string both produce no bytes, so after a round trip the receiving side
        // cannot tell which of the two the sender held.
        if (text != null && !(text == ""))
        {
            // The header for field 1 with wire type 2 is the single byte (1 << 3) | 2 = 0x0A.
            // WriteString then emits the UTF-8 byte length as a varint, followed by the bytes
            // themselves.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        long num = value.win_sum;
        // Zero is skipped. For example, win_sum = 300 writes tag 0x10 (field 2, wire type 0)
        // followed by the varint 0xAC 0x02, while win_sum = 0 writes nothing.
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }
        int num2 = value.mul;
        // Negative values are still written. As int32 varints they are sign-extended to 64 bits,
        // so -1 takes ten bytes: nine 0xFF bytes followed by 0x01.
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
        }
        string text2 = value.command;
        if (text2 != null && !(text2 == ""))
        {
            // The header byte for field 4 with wire type 2 is (4 << 3) | 2 = 0x22.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(text2, writer);
        }
        // This call comes after all known fields, so unknown fields that Read stored on this
        // object are re-emitted at the end of the message.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Decodes fields into value, or into a new instance when value is null, and returns whichever
    /// instance was filled. Fields may arrive in any order and any number of times. Each occurrence
    /// overwrites the previous one, so the last one on the wire wins.
    /// </summary>
    private static ProtoMessage.UpdateFortuneBoosterResp Read(ProtoMessage.UpdateFortuneBoosterResp value, ProtoReader reader)
    {
        int i;
        // ReadFieldHeader returns the next field number, or zero once the message ends. A zero
        // ends the loop, so an empty input skips the body entirely.
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            // The nested if chain is a dispatch on the field numbers 1 to 4. Any other number
            // falls through to the innermost branch.
            if (i != 1)
            {
                if (i != 2)
                {
                    if (i != 3)
                    {
                        if (i != 4)
                        {
                            // The same lazy-create block appears in every branch. The instance is
                            // built only when the first field arrives, and NoteObject records it
                            // with the reader before any of its data is read into it.
                            if (value == null)
                            {
                                ProtoMessage.UpdateFortuneBoosterResp updateFortuneBoosterResp = new ProtoMessage.UpdateFortuneBoosterResp();
                                ProtoReader.NoteObject(updateFortuneBoosterResp, reader);
                                value = updateFortuneBoosterResp;
                            }
                            // A field number this method does not know is kept on the instance
                            // instead of being discarded. That lets Write reproduce it, so data
                            // from a sender with a newer message layout survives a read-and-write
                            // pass.
                            reader.AppendExtensionData(value);
                        }
                        else
                        {
                            if (value == null)
                            {
                                ProtoMessage.UpdateFortuneBoosterResp updateFortuneBoosterResp2 = new ProtoMessage.UpdateFortuneBoosterResp();
                                ProtoReader.NoteObject(updateFortuneBoosterResp2, reader);
                                value = updateFortuneBoosterResp2;
                            }
                            string text = reader.ReadString();
                            // Only a non-null string replaces command. A null from the reader
                            // leaves whatever the instance already held.
                            if (text != null)
                            {
                                value.command = text;
                            }
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoMessage.UpdateFortuneBoosterResp updateFortuneBoosterResp3 = new ProtoMessage.UpdateFortuneBoosterResp();
                            ProtoReader.NoteObject(updateFortuneBoosterResp3, reader);
                            value = updateFortuneBoosterResp3;
                        }
                        // ReadInt32 decodes the varint written by WriteInt32, including the
                        // ten-byte form used for negative numbers, back into mul.
                        int mul = reader.ReadInt32();
                        value.mul = mul;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateFortuneBoosterResp updateFortuneBoosterResp4 = new ProtoMessage.UpdateFortuneBoosterResp();
                        ProtoReader.NoteObject(updateFortuneBoosterResp4, reader);
                        value = updateFortuneBoosterResp4;
                    }
                    // Field 2 carries 64 bits, so values beyond int range, such as 5000000000,
                    // come back intact in win_sum.
                    long win_sum = reader.ReadInt64();
                    value.win_sum = win_sum;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateFortuneBoosterResp updateFortuneBoosterResp5 = new ProtoMessage.UpdateFortuneBoosterResp();
                    ProtoReader.NoteObject(updateFortuneBoosterResp5, reader);
                    value = updateFortuneBoosterResp5;
                }
                string text2 = reader.ReadString();
                // As with command, item is assigned only when the reader returns a non-null
                // string.
                if (text2 != null)
                {
                    value.item = text2;
                }
            }
        }
        // This point is reached with value still null only when no field at all arrived and the
        // caller passed null. An empty message still yields a fresh registered instance with every
        // field at its default, so this method never returns null.
        if (value == null)
        {
            ProtoMessage.UpdateFortuneBoosterResp updateFortuneBoosterResp6 = new ProtoMessage.UpdateFortuneBoosterResp();
            ProtoReader.NoteObject(updateFortuneBoosterResp6, reader);
            value = updateFortuneBoosterResp6;
        }
        return value;
    }

    /// <summary>
    /// Writes the single inbox_num field as field 1 in varint form. For example, inbox_num = 5
    /// becomes the bytes 0x08 0x05, while a count of zero writes only any stored extension data.
    /// </summary>
    private static void Write(ProtoMessage.UpdateInboxNumResp value, ProtoWriter writer)
    {
        // The exact-type check keeps a derived object from being written with only the base field.
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateInboxNumResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateInboxNumResp), value.GetType());
        }
        int num = value.inbox_num;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads field 1 into inbox_num and keeps every other field number as extension data. Because
    /// Write omits zero, a zero count arrives as an absent field 1, and merging into an existing
    /// instance then leaves its previous inbox_num unchanged.
    /// </summary>
    private static ProtoMessage.UpdateInboxNumResp Read(ProtoMessage.UpdateInboxNumResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (value == null)
                {
                    ProtoMessage.UpdateInboxNumResp updateInboxNumResp = new ProtoMessage.UpdateInboxNumResp();
                    ProtoReader.NoteObject(updateInboxNumResp, reader);
                    value = updateInboxNumResp;
                }
                // Unknown fields are stored rather than skipped, so a later Write of this same
                // object sends them back out.
                reader.AppendExtensionData(value);
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateInboxNumResp updateInboxNumResp2 = new ProtoMessage.UpdateInboxNumResp();
                    ProtoReader.NoteObject(updateInboxNumResp2, reader);
                    value = updateInboxNumResp2;
                }
                int inbox_num = reader.ReadInt32();
                value.inbox_num = inbox_num;
            }
        }
        // With no fields in the input and no instance passed in, a new default instance is still
        // created and registered before returning.
        if (value == null)
        {
            ProtoMessage.UpdateInboxNumResp updateInboxNumResp3 = new ProtoMessage.UpdateInboxNumResp();
            ProtoReader.NoteObject(updateInboxNumResp3, reader);
            value = updateInboxNumResp3;
        }
        return value;
    }

    /// <summary>
    /// Writes jackpot_type as int32 field 1 and win as int64 field 2, each only when it is nonzero.
    /// Both fields are optional on the wire, so an all-zero message is empty apart from extension
    /// data.
    /// </summary>
    private static void Write(ProtoMessage.UpdateJackpotResp value, ProtoWriter writer)
    {
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateJackpotResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateJackpotResp), value.GetType());
        }
        int num = value.jackpot_type;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        // win needs the 64-bit writer because it can exceed int range, such as 3000000000. Its
        // header is 0x10: field 2 with wire type 0.
        long num2 = value.win;
        if (num2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num2, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Field 1 fills jackpot_type and field 2 fills win. Each branch assigns independently, so the
    /// two may appear in either order in the input.
    /// </summary>
    private static ProtoMessage.UpdateJackpotResp Read(ProtoMessage.UpdateJackpotResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    // Any field number other than 1 or 2 ends up here, where the instance is
                    // created if needed and the field is stored as extension data.
                    if (value == null)
                    {
                        ProtoMessage.UpdateJackpotResp updateJackpotResp = new ProtoMessage.UpdateJackpotResp();
                        ProtoReader.NoteObject(updateJackpotResp, reader);
                        value = updateJackpotResp;
                    }
                    reader.AppendExtensionData(value);
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateJackpotResp updateJackpotResp2 = new ProtoMessage.UpdateJackpotResp();
                        ProtoReader.NoteObject(updateJackpotResp2, reader);
                        value = updateJackpotResp2;
                    }
                    long win = reader.ReadInt64();
                    value.win = win;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateJackpotResp updateJackpotResp3 = new ProtoMessage.UpdateJackpotResp();
                    ProtoReader.NoteObject(updateJackpotResp3, reader);
                    value = updateJackpotResp3;
                }
                int jackpot_type = reader.ReadInt32();
                value.jackpot_type = jackpot_type;
            }
        }
        // An input with no fields still produces a registered instance, so callers can rely on a
        // non-null result.
        if (value == null)
        {
            ProtoMessage.UpdateJackpotResp updateJackpotResp4 = new ProtoMessage.UpdateJackpotResp();
            ProtoReader.NoteObject(updateJackpotResp4, reader);
            value = updateJackpotResp4;
        }
        return value;
    }

    /// <summary>
    /// Emits final_ticket (field 1, int64), lottery_type (field 2, int32) and get_lottery_cmd
    /// (field 3, string) in that order, skipping each one that holds its default.
    /// </summary>
    private static void Write(ProtoMessage.UpdateLotteryTicketResp value, ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance is sent to ThrowUnexpectedSubtype
        // rather than having its extra members left out.
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateLotteryTicketResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateLotteryTicketResp), value.GetType());
        }
        long num = value.final_ticket;
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }
        int num2 = value.lottery_type;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
        }
        string text = value.get_lottery_cmd;
        // The header for field 3 with wire type 2 is (3 << 3) | 2 = 0x1A. An empty get_lottery_cmd
        // is not written, the same as a null one.
        if (text != null && !(text == ""))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Decodes final_ticket, lottery_type and get_lottery_cmd by field number, creating the
    /// instance on first use. When value is passed in, fields missing from the input keep their
    /// existing values.
    /// </summary>
    private static ProtoMessage.UpdateLotteryTicketResp Read(ProtoMessage.UpdateLotteryTicketResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    if (i != 3)
                    {
                        if (value == null)
                        {
                            ProtoMessage.UpdateLotteryTicketResp updateLotteryTicketResp = new ProtoMessage.UpdateLotteryTicketResp();
                            ProtoReader.NoteObject(updateLotteryTicketResp, reader);
                            value = updateLotteryTicketResp;
                        }
                        reader.AppendExtensionData(value);
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoMessage.UpdateLotteryTicketResp updateLotteryTicketResp2 = new ProtoMessage.UpdateLotteryTicketResp();
                            ProtoReader.NoteObject(updateLotteryTicketResp2, reader);
                            value = updateLotteryTicketResp2;
                        }
                        string text = reader.ReadString();
                        // A null string does not overwrite get_lottery_cmd, so an instance passed
                        // in keeps its earlier command in that case.
                        if (text != null)
                        {
                            value.get_lottery_cmd = text;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateLotteryTicketResp updateLotteryTicketResp3 = new ProtoMessage.UpdateLotteryTicketResp();
                        ProtoReader.NoteObject(updateLotteryTicketResp3, reader);
                        value = updateLotteryTicketResp3;
                    }
                    int lottery_type = reader.ReadInt32();
                    value.lottery_type = lottery_type;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateLotteryTicketResp updateLotteryTicketResp4 = new ProtoMessage.UpdateLotteryTicketResp();
                    ProtoReader.NoteObject(updateLotteryTicketResp4, reader);
                    value = updateLotteryTicketResp4;
                }
                // Field 1 is read as Int64 to match WriteInt64 on the writing side. Reading it
                // with the 32-bit reader would not round-trip values above int range.
                long final_ticket = reader.ReadInt64();
                value.final_ticket = final_ticket;
            }
        }
        // When value was null and nothing was read, a default instance is created here so the
        // caller always gets an object back.
        if (value == null)
        {
            ProtoMessage.UpdateLotteryTicketResp updateLotteryTicketResp5 = new ProtoMessage.UpdateLotteryTicketResp();
            ProtoReader.NoteObject(updateLotteryTicketResp5, reader);
            value = updateLotteryTicketResp5;
        }
        return value;
    }

    /// <summary>
    /// Writes tournament_win as int64 field 1 and command as string field 2, each only when it
    /// differs from its default.
    /// </summary>
    private static void Write(ProtoMessage.UpdateTournamentResp value, ProtoWriter writer)
    {
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateTournamentResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateTournamentResp), value.GetType());
        }
        // tournament_win uses 64-bit varint encoding. For example, 1000 becomes the header 0x08
        // followed by 0xE8 0x07.
        long num = value.tournament_win;
        if (num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }
        string text = value.command;
        // A null or empty command is omitted entirely. After a round trip it therefore reads back
        // as whatever the target instance already held.
        if (text != null && !(text == ""))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        // Unknown fields kept by an earlier Read are placed after field 2.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Field 1 fills tournament_win and field 2 fills command. Every other field number is kept as
    /// extension data on the same instance.
    /// </summary>
    private static ProtoMessage.UpdateTournamentResp Read(ProtoMessage.UpdateTournamentResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateTournamentResp updateTournamentResp = new ProtoMessage.UpdateTournamentResp();
                        ProtoReader.NoteObject(updateTournamentResp, reader);
                        value = updateTournamentResp;
                    }
                    reader.AppendExtensionData(value);
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateTournamentResp updateTournamentResp2 = new ProtoMessage.UpdateTournamentResp();
                        ProtoReader.NoteObject(updateTournamentResp2, reader);
                        value = updateTournamentResp2;
                    }
                    string text = reader.ReadString();
                    // Only a non-null result from the reader is assigned to command.
                    if (text != null)
                    {
                        value.command = text;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateTournamentResp updateTournamentResp3 = new ProtoMessage.UpdateTournamentResp();
                    ProtoReader.NoteObject(updateTournamentResp3, reader);
                    value = updateTournamentResp3;
                }
                long tournament_win = reader.ReadInt64();
                value.tournament_win = tournament_win;
            }
        }
        // An empty input still yields a new, registered instance rather than null.
        if (value == null)
        {
            ProtoMessage.UpdateTournamentResp updateTournamentResp4 = new ProtoMessage.UpdateTournamentResp();
            ProtoReader.NoteObject(updateTournamentResp4, reader);
            value = updateTournamentResp4;
        }
        return value;
    }

    /// <summary>
    /// Writes num (field 1), type (field 2) and desc (field 3). The two integers are int32 varints
    /// and desc is length-delimited. Each field is skipped when zero or empty.
    /// </summary>
    private static void Write(ProtoMessage.UpdateUserAddRewardResp value, ProtoWriter writer)
    {
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateUserAddRewardResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateUserAddRewardResp), value.GetType());
        }
        // The local named num holds value.num, the member written as field 1. For example, num =
        // 10 produces 0x08 0x0A.
        int num = value.num;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = value.type;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
        }
        string text = value.desc;
        // The header for desc is 0x1A (field 3, wire type 2). It is written only for a non-empty
        // string.
        if (text != null && !(text == ""))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Dispatches on field numbers 1 to 3 into num, type and desc. Repeated occurrences of the same
    /// number overwrite one another, and unknown numbers are stored as extension data.
    /// </summary>
    private static ProtoMessage.UpdateUserAddRewardResp Read(ProtoMessage.UpdateUserAddRewardResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    if (i != 3)
                    {
                        if (value == null)
                        {
                            ProtoMessage.UpdateUserAddRewardResp updateUserAddRewardResp = new ProtoMessage.UpdateUserAddRewardResp();
                            ProtoReader.NoteObject(updateUserAddRewardResp, reader);
                            value = updateUserAddRewardResp;
                        }
                        reader.AppendExtensionData(value);
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoMessage.UpdateUserAddRewardResp updateUserAddRewardResp2 = new ProtoMessage.UpdateUserAddRewardResp();
                            ProtoReader.NoteObject(updateUserAddRewardResp2, reader);
                            value = updateUserAddRewardResp2;
                        }
                        string text = reader.ReadString();
                        // desc changes only when the reader returns a non-null string.
                        if (text != null)
                        {
                            value.desc = text;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateUserAddRewardResp updateUserAddRewardResp3 = new ProtoMessage.UpdateUserAddRewardResp();
                        ProtoReader.NoteObject(updateUserAddRewardResp3, reader);
                        value = updateUserAddRewardResp3;
                    }
                    int type = reader.ReadInt32();
                    value.type = type;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateUserAddRewardResp updateUserAddRewardResp4 = new ProtoMessage.UpdateUserAddRewardResp();
                    ProtoReader.NoteObject(updateUserAddRewardResp4, reader);
                    value = updateUserAddRewardResp4;
                }
                // Field 1 is stored into the member named num; the local here reuses that name.
                int num = reader.ReadInt32();
                value.num = num;
            }
        }
        // A message with no fields and no caller-supplied instance still returns a fresh default
        // object registered with the reader.
        if (value == null)
        {
            ProtoMessage.UpdateUserAddRewardResp updateUserAddRewardResp5 = new ProtoMessage.UpdateUserAddRewardResp();
            ProtoReader.NoteObject(updateUserAddRewardResp5, reader);
            value = updateUserAddRewardResp5;
        }
        return value;
    }

    /// <summary>
    /// Writes interval_day as int32 field 1 and reward as int64 field 2, omitting either when it is
    /// zero.
    /// </summary>
    private static void Write(ProtoMessage.UpdateWelcomeBackBonusResp value, ProtoWriter writer)
    {
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateWelcomeBackBonusResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateWelcomeBackBonusResp), value.GetType());
        }
        int num = value.interval_day;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        // reward uses the 64-bit writer. For example, reward = 200 writes the header 0x10 followed
        // by the varint 0xC8 0x01.
        long num2 = value.reward;
        if (num2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num2, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads interval_day from field 1 and reward from field 2. Since zeros are never written, an
    /// absent field leaves the member at its current value, which is the default for a newly
    /// created instance.
    /// </summary>
    private static ProtoMessage.UpdateWelcomeBackBonusResp Read(ProtoMessage.UpdateWelcomeBackBonusResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateWelcomeBackBonusResp updateWelcomeBackBonusResp = new ProtoMessage.UpdateWelcomeBackBonusResp();
                        ProtoReader.NoteObject(updateWelcomeBackBonusResp, reader);
                        value = updateWelcomeBackBonusResp;
                    }
                    // Field numbers other than 1 and 2 are stored for re-emission, not discarded.
                    reader.AppendExtensionData(value);
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateWelcomeBackBonusResp updateWelcomeBackBonusResp2 = new ProtoMessage.UpdateWelcomeBackBonusResp();
                        ProtoReader.NoteObject(updateWelcomeBackBonusResp2, reader);
                        value = updateWelcomeBackBonusResp2;
                    }
                    long reward = reader.ReadInt64();
                    value.reward = reward;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateWelcomeBackBonusResp updateWelcomeBackBonusResp3 = new ProtoMessage.UpdateWelcomeBackBonusResp();
                    ProtoReader.NoteObject(updateWelcomeBackBonusResp3, reader);
                    value = updateWelcomeBackBonusResp3;
                }
                int interval_day = reader.ReadInt32();
                value.interval_day = interval_day;
            }
        }
        // The null case after the loop covers an input with no fields at all.
        if (value == null)
        {
            ProtoMessage.UpdateWelcomeBackBonusResp updateWelcomeBackBonusResp4 = new ProtoMessage.UpdateWelcomeBackBonusResp();
            ProtoReader.NoteObject(updateWelcomeBackBonusResp4, reader);
            value = updateWelcomeBackBonusResp4;
        }
        return value;
    }

    /// <summary>
    /// Writes chip and final_chip as int32 varint fields 1 and 2, each only when nonzero. For
    /// example, chip = 3 and final_chip = 0 produce just 0x08 0x03.
    /// </summary>
    private static void Write(ProtoMessage.UpdateWinnerChallengeResp value, ProtoWriter writer)
    {
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UpdateWinnerChallengeResp))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateWinnerChallengeResp), value.GetType());
        }
        // Both members are 32-bit, so a negative chip still costs ten bytes on the wire because of
        // sign extension.
        int num = value.chip;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = value.final_chip;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Fills chip from field 1 and final_chip from field 2, keeping all other fields as extension
    /// data on the instance.
    /// </summary>
    private static ProtoMessage.UpdateWinnerChallengeResp Read(ProtoMessage.UpdateWinnerChallengeResp value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateWinnerChallengeResp updateWinnerChallengeResp = new ProtoMessage.UpdateWinnerChallengeResp();
                        ProtoReader.NoteObject(updateWinnerChallengeResp, reader);
                        value = updateWinnerChallengeResp;
                    }
                    reader.AppendExtensionData(value);
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UpdateWinnerChallengeResp updateWinnerChallengeResp2 = new ProtoMessage.UpdateWinnerChallengeResp();
                        ProtoReader.NoteObject(updateWinnerChallengeResp2, reader);
                        value = updateWinnerChallengeResp2;
                    }
                    int final_chip = reader.ReadInt32();
                    value.final_chip = final_chip;
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UpdateWinnerChallengeResp updateWinnerChallengeResp3 = new ProtoMessage.UpdateWinnerChallengeResp();
                    ProtoReader.NoteObject(updateWinnerChallengeResp3, reader);
                    value = updateWinnerChallengeResp3;
                }
                int chip = reader.ReadInt32();
                value.chip = chip;
            }
        }
        // Creates a default instance when nothing was read and none was supplied, so the return
        // value is never null.
        if (value == null)
        {
            ProtoMessage.UpdateWinnerChallengeResp updateWinnerChallengeResp4 = new ProtoMessage.UpdateWinnerChallengeResp();
            ProtoReader.NoteObject(updateWinnerChallengeResp4, reader);
            value = updateWinnerChallengeResp4;
        }
        return value;
    }

    /// <summary>
    /// Writes the single bet field as int32 field 1 when it is nonzero, then appends any stored
    /// unknown fields.
    /// </summary>
    private static void Write(ProtoMessage.UserBrokenReq value, ProtoWriter writer)
    {
        // Only exact UserBrokenReq instances are accepted here, so no subclass can be written
        // through this method.
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UserBrokenReq))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UserBrokenReq), value.GetType());
        }
        // A zero bet is omitted, so the message body may be empty. A negative bet is written as a
        // ten-byte varint.
        int num = value.bet;
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads field 1 into bet and stores every other field number as extension data. This allows a
    /// later Write of the same object to reproduce them.
    /// </summary>
    private static ProtoMessage.UserBrokenReq Read(ProtoMessage.UserBrokenReq value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (value == null)
                {
                    ProtoMessage.UserBrokenReq userBrokenReq = new ProtoMessage.UserBrokenReq();
                    ProtoReader.NoteObject(userBrokenReq, reader);
                    value = userBrokenReq;
                }
                reader.AppendExtensionData(value);
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UserBrokenReq userBrokenReq2 = new ProtoMessage.UserBrokenReq();
                    ProtoReader.NoteObject(userBrokenReq2, reader);
                    value = userBrokenReq2;
                }
                // The last occurrence of field 1 in the input decides bet.
                int bet = reader.ReadInt32();
                value.bet = bet;
            }
        }
        // With an empty input and no instance passed in, a new default UserBrokenReq is created
        // and registered.
        if (value == null)
        {
            ProtoMessage.UserBrokenReq userBrokenReq3 = new ProtoMessage.UserBrokenReq();
            ProtoReader.NoteObject(userBrokenReq3, reader);
            value = userBrokenReq3;
        }
        return value;
    }

    /// <summary>
    /// Writes up to eleven fields in ascending number order: eight int32 varints, two strings (desc
    /// and condition) and two booleans (is_finish and is_reward). Each field is emitted only when
    /// it differs from zero, false, null or empty.
    /// </summary>
    private static void Write(ProtoMessage.UserChallenge value, ProtoWriter writer)
    {
        if ((object)value.GetType() != (object)typeof(ProtoMessage.UserChallenge))
        {
            ThrowUnexpectedSubtype(typeof(ProtoMessage.UserChallenge), value.GetType());
        }
        int num = value.challenge_id;
        // challenge_id = 7 becomes 0x08 0x07, while a challenge_id of zero is omitted.
        if (num != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        string text = value.desc;
        if (text != null && !(text == ""))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        string text2 = value.condition;
        // condition uses field 3 with header byte 0x1A and is written only when non-empty.
        if (text2 != null && !(text2 == ""))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(text2, writer);
        }
        int num2 = value.goal_count;
        if (num2 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = value.reward1;
        if (num3 != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num3, writer);
        }
        int num4 = value.reward2;
        if (num4 != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num4, writer);
        }
        bool flag = value.is_finish;
        // False is the default and produces no bytes. True writes the header 0x38 (field 7, wire
        // type 0) followed by the single byte 0x01.
        if (flag)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(flag, writer);
        }
        bool flag2 = value.is_reward;
        // is_reward follows the same rule as field 8, whose header byte is 0x40.
        if (flag2)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(flag2, writer);
        }
        int num5 = value.reward1_type;
        if (num5 != 0)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num5, writer);
        }
        int num6 = value.reward2_type;
        if (num6 != 0)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num6, writer);
        }
        // type is the highest field number here. Its header is (11 << 3) | 0 = 0x58, still a
        // single byte because field numbers up to 15 fit in one tag byte.
        int num7 = value.type;
        if (num7 != 0)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num7, writer);
        }
        // Unknown fields captured by Read are appended after field 11.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Dispatches field numbers 1 to 11 through an eleven-level nested if chain, innermost for
    /// unknown numbers, and creates the instance on first use. When value is supplied, the fields
    /// present in the input overwrite its members and the rest stay as they were.
    /// </summary>
    private static ProtoMessage.UserChallenge Read(ProtoMessage.UserChallenge value, ProtoReader reader)
    {
        int i;
        while ((i = reader.ReadFieldHeader()) > 0)
        {
            if (i != 1)
            {
                if (i != 2)
                {
                    if (i != 3)
                    {
                        if (i != 4)
                        {
                            if (i != 5)
                            {
                                if (i != 6)
                                {
                                    if (i != 7)
                                    {
                                        if (i != 8)
                                        {
                                            if (i != 9)
                                            {
                                                if (i != 10)
                                                {
                                                    if (i != 11)
                                                    {
                                                        // Every field number above 11, or any other
                                                        // unrecognized number, ends here and is stored as
                                                        // extension data.
                                                        if (value == null)
                                                        {
                                                            ProtoMessage.UserChallenge userChallenge = new ProtoMessage.UserChallenge();
                                                            ProtoReader.NoteObject(userChallenge, reader);
                                                            value = userChallenge;
                                                        }
                                                        reader.AppendExtensionData(value);
                                                    }
                                                    else
                                                    {
                                                        if (value == null)
                                                        {
                                                            ProtoMessage.UserChallenge userChallenge2 = new ProtoMessage.UserChallenge();
                                                            ProtoReader.NoteObject(userChallenge2, reader);
                                                            value = userChallenge2;
                                                        }
                                                        int type = reader.ReadInt32();
                                                        value.type = type;
                                                    }
                                                }
                                                else
                                                {
                                                    if (value == null)
                                                    {
                                                        ProtoMessage.UserChallenge userChallenge3 = new ProtoMessage.UserChallenge();
                                                        ProtoReader.NoteObject(userChallenge3, reader);
                                                        value = userChallenge3;
                                                    }
                                                    int reward2_type = reader.ReadInt32();
                                                    value.reward2_type = reward2_type;
                                                }
                                            }
                                            else
                                            {
                                                if (value == null)
                                                {
                                                    ProtoMessage.UserChallenge userChallenge4 = new ProtoMessage.UserChallenge();
                                                    ProtoReader.NoteObject(userChallenge4, reader);
                                                    value = userChallenge4;
                                                }
                                                int reward1_type = reader.ReadInt32();
                                                value.reward1_type = reward1_type;
                                            }
                                        }
                                        else
                                        {
                                            if (value == null)
                                            {
                                                ProtoMessage.UserChallenge userChallenge5 = new ProtoMessage.UserChallenge();
                                                ProtoReader.NoteObject(userChallenge5, reader);
                                                value = userChallenge5;
                                            }
                                            // Field 8 is decoded with ReadBoolean, matching the
                                            // WriteBoolean call that emitted it.
                                            bool is_reward = reader.ReadBoolean();
                                            value.is_reward = is_reward;
                                        }
                                    }
                                    else
                                    {
                                        if (value == null)
                                        {
                                            ProtoMessage.UserChallenge userChallenge6 = new ProtoMessage.UserChallenge();
                                            ProtoReader.NoteObject(userChallenge6, reader);
                                            value = userChallenge6;
                                        }
                                        bool is_finish = reader.ReadBoolean();
                                        value.is_finish = is_finish;
                                    }
                                }
                                else
                                {
                                    if (value == null)
                                    {
                                        ProtoMessage.UserChallenge userChallenge7 = new ProtoMessage.UserChallenge();
                                        ProtoReader.NoteObject(userChallenge7, reader);
                                        value = userChallenge7;
                                    }
                                    int reward2 = reader.ReadInt32();
                                    value.reward2 = reward2;
                                }
                            }
                            else
                            {
                                if (value == null)
                                {
                                    ProtoMessage.UserChallenge userChallenge8 = new ProtoMessage.UserChallenge();
                                    ProtoReader.NoteObject(userChallenge8, reader);
                                    value = userChallenge8;
                                }
                                int reward = reader.ReadInt32();
                                // Field 5 is read into a local named reward and then stored in
                                // reward1.
                                value.reward1 = reward;
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                ProtoMessage.UserChallenge userChallenge9 = new ProtoMessage.UserChallenge();
                                ProtoReader.NoteObject(userChallenge9, reader);
                                value = userChallenge9;
                            }
                            int goal_count = reader.ReadInt32();
                            value.goal_count = goal_count;
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            ProtoMessage.UserChallenge userChallenge10 = new ProtoMessage.UserChallenge();
                            ProtoReader.NoteObject(userChallenge10, reader);
                            value = userChallenge10;
                        }
                        string text = reader.ReadString();
                        // A null from the reader leaves condition unchanged. Only a returned
                        // string is assigned.
                        if (text != null)
                        {
                            value.condition = text;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        ProtoMessage.UserChallenge userChallenge11 = new ProtoMessage.UserChallenge();
                        ProtoReader.NoteObject(userChallenge11, reader);
                        value = userChallenge11;
                    }
                    string text2 = reader.ReadString();
                    // desc is updated the same way: a null read keeps the existing value.
                    if (text2 != null)
                    {
                        value.desc = text2;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    ProtoMessage.UserChallenge userChallenge12 = new ProtoMessage.UserChallenge();
                    ProtoReader.NoteObject(userChallenge12, reader);
                    value = userChallenge12;
                }
                int challenge_id = reader.ReadInt32();
                value.challenge_id = challenge_id;
            }
        }
        // An empty input with no supplied instance still returns a new, registered UserChallenge
        // with every field at its default.
        if (value == null)
        {
            ProtoMessage.UserChallenge userChallenge13 = new ProtoMessage.UserChallenge();
            ProtoReader.NoteObject(userChallenge13, reader);
            value = userChallenge13;
        }
        return value;
    }
}
