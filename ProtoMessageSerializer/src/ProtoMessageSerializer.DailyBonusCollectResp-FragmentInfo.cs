/*
 * Converts a set of message types to and from the protocol buffer wire format, using one static
 * Write and one static Read overload per type on a partial TypeModel subclass. Each Write checks
 * that the object is exactly the declared type, writes every field that has a value under its
 * field number and wire type, and then appends any stored extension data. Each Read loops over
 * field headers, creates the object on the first field it sees, fills in the fields it knows, and
 * keeps unknown fields as extension data. Nested and packed values are framed by
 * StartSubItem/EndSubItem token pairs, which must always match.
 */
using ProtoBuf.Meta;

public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges fields into the given instance, or into a new one if it is null: field 1 is read as a
    /// 64-bit integer into left_time and field 2 as a double into mul. Input with no fields still
    /// returns a fresh object with default values.
    /// </summary>
    private static ProtoMessage.DailyBonusCollectResp Read(ProtoMessage.DailyBonusCollectResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero at the end of the current message
        // or sub-item, so this loop reads exactly one message body.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // The object is created only when a field arrives, so an instance passed in by the
                // caller is filled in rather than replaced. NoteObject records the new object with
                // the reader before its fields are read.
                if (instance == null) { instance = new ProtoMessage.DailyBonusCollectResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.left_time = source.ReadInt64();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusCollectResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // ReadDouble expects the fixed 64-bit wire type. If the same field appears twice,
                // the later value overwrites the earlier one.
                instance.mul = source.ReadDouble();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusCollectResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Any other field number, such as 3, is stored in the instance's extension data
                // rather than skipped. An AppendExtensionData call on the write side can then send
                // it out again unchanged.
                source.AppendExtensionData(instance);
            }
        }
        // Reached when the body held no fields at all. This guarantees that the caller never
        // receives null.
        if (instance == null) { instance = new ProtoMessage.DailyBonusCollectResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Emits DailyBonusReq. Any subclass is rejected by ThrowUnexpectedSubtype, because this method
    /// knows only the declared fields and would silently drop extra state.
    /// </summary>
    private static void Write(ProtoMessage.DailyBonusReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.DailyBonusReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DailyBonusReq), instance.GetType());
        bool pVal = instance.is_watch_video;
        // False is the default, so it is left out entirely; on reading, a missing field 1 leaves
        // is_watch_video at its default, so the value survives a round trip.
        if (pVal != default(bool))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(pVal, dest);
        }
        // Extension data goes after the known fields, so unknown fields captured by Read appear
        // again at the end of the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.DailyBonusReq Read(ProtoMessage.DailyBonusReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Field 1 is decoded as a varint boolean. Every field number other than 1 falls to
                // the extension branch below.
                instance.is_watch_video = source.ReadBoolean();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.DailyBonusReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes bonus_index as field 1 and continue_days as field 2, both as varints. A value of zero
    /// is skipped, so a reader that finds neither field returns an object with both values zero.
    /// </summary>
    private static void Write(ProtoMessage.DailyBonusResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.DailyBonusResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DailyBonusResp), instance.GetType());
        int pVal = instance.bonus_index;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // A negative int32 written as a plain varint is sign-extended to 64 bits, so a value
            // such as -1 takes ten bytes on the wire.
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        int pVal1 = instance.continue_days;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.DailyBonusResp Read(ProtoMessage.DailyBonusResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // If field 1 arrives twice, for example as 3 and then 5, only the last value (5)
                // stays in bonus_index.
                instance.bonus_index = source.ReadInt32();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.continue_days = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DailyBonusResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.DailyBonusResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes two repeated 64-bit lists as fields 1 and 2, and then min_bet as field 3. The lists
    /// are written in element order.
    /// </summary>
    private static void Write(ProtoMessage.DiamondJackpot instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.DiamondJackpot)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DiamondJackpot), instance.GetType());
        {
            System.Collections.Generic.List<long> pVals = instance.jackpot_list;
            if (pVals != null)
            {
                // Each element gets its own header, in unpacked form, so a jackpot_list of [5, 7]
                // becomes two separate field-1 entries. A null list and an empty list both write
                // nothing, so a reader cannot tell them apart. Unlike the scalar fields, zero
                // elements are still written.
                foreach (var pVal in pVals)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(pVal, dest);
                }
            }
        }
        {
            System.Collections.Generic.List<long> pVals = instance.init_list;
            if (pVals != null)
            {
                foreach (var pVal in pVals)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt64(pVal, dest);
                }
            }
        }
        // Unlike the list entries, min_bet is skipped when it is zero.
        int pVal1 = instance.min_bet;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a DiamondJackpot. The repeated fields accept both the unpacked form, one header per
    /// element, and the packed form, one length-delimited block of varints.
    /// </summary>
    private static ProtoMessage.DiamondJackpot Read(ProtoMessage.DiamondJackpot instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.DiamondJackpot(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    // Values are added to newVals, which is the instance's current jackpot_list
                    // whenever that list is non-null. In that case, repeated runs of field 1 keep
                    // appending to the same list.
                    System.Collections.Generic.List<long> newVals = instance.jackpot_list;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<long>(); }
                    // A wire type other than String means this header carries a single varint
                    // element. String means a packed block whose length prefix covers several
                    // elements.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        // The first element's header has already been consumed by the outer loop.
                        // The do-while reads that value first, then TryReadFieldHeader consumes
                        // the next header only if it has the same field number. For input 1,1,3
                        // this loop reads two values and leaves field 3 for the outer loop.
                        var startFieldNum = source.FieldNumber;
                        do
                        {
                            newVals.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(startFieldNum));
                    }
                    else
                    {
                        // StartSubItem reads the block's length and limits the reader to it.
                        // HasSubValue stays true while bytes remain, so a 3-byte block holding the
                        // varints 1, 2 and 3 yields three values. EndSubItem with the same token
                        // restores the outer limit and must not be skipped.
                        var so = ProtoBuf.ProtoReader.StartSubItem(source);
                        while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            newVals.Add(source.ReadInt64());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(so, source);
                    }
                }
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.DiamondJackpot(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    // This branch handles field 2 with the same unpacked and packed handling as
                    // field 1. Its values are added to init_list whenever that list is non-null.
                    System.Collections.Generic.List<long> newVals = instance.init_list;
                    if (newVals == null) { newVals = new System.Collections.Generic.List<long>(); }
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        var startFieldNum = source.FieldNumber;
                        do
                        {
                            newVals.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(startFieldNum));
                    }
                    else
                    {
                        var so = ProtoBuf.ProtoReader.StartSubItem(source);
                        while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            newVals.Add(source.ReadInt64());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(so, source);
                    }
                }
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.DiamondJackpot(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Field 3 is a single varint, read into min_bet.
                instance.min_bet = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DiamondJackpot(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Unknown fields are kept as extension data, so a DiamondJackpot that passes
                // through Read and then Write keeps fields it does not define.
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.DiamondJackpot(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes d1, d2 and bonus under field numbers 1, 2 and 4. No field 3 is written, and on
    /// reading a field 3 falls into the extension branch.
    /// </summary>
    private static void Write(ProtoMessage.DiceGameResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.DiceGameResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DiceGameResp), instance.GetType());
        int pVal = instance.d1;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        int pVal1 = instance.d2;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        int pVal2 = instance.bonus;
        if (pVal2 != default(int))
        {
            // The field number is 4, not 3, so the Read method must match on 4 for bonus.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal2, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.DiceGameResp Read(ProtoMessage.DiceGameResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.DiceGameResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.d1 = source.ReadInt32();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.DiceGameResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.d2 = source.ReadInt32();
            }
            else if (num == 4)
            {
                if (instance == null) { instance = new ProtoMessage.DiceGameResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // The match on 4 mirrors the write side. Any mismatch would leave bonus at zero
                // and put the value in extension data.
                instance.bonus = source.ReadInt32();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DiceGameResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.DiceGameResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes two 64-bit values as varints, left_time as field 1 and double_single_win_reward as
    /// field 2, skipping each one that is zero.
    /// </summary>
    private static void Write(ProtoMessage.DoubleSingleWinInfo instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.DoubleSingleWinInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DoubleSingleWinInfo), instance.GetType());
        long pVal = instance.left_time;
        if (pVal != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pVal, dest);
        }
        long pVal1 = instance.double_single_win_reward;
        if (pVal1 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(pVal1, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.DoubleSingleWinInfo Read(ProtoMessage.DoubleSingleWinInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.DoubleSingleWinInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                // Field 1 is read back as Int64 to match WriteInt64 on the write side. Reading it
                // as Int32 would fail for values outside the int range.
                instance.left_time = source.ReadInt64();
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.DoubleSingleWinInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                instance.double_single_win_reward = source.ReadInt64();
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DoubleSingleWinInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.DoubleSingleWinInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes each HighestSingleWin in highest_single_wins as a nested message under field 1. A
    /// null list writes nothing but the extension data.
    /// </summary>
    private static void Write(ProtoMessage.DoubleSingleWinResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.DoubleSingleWinResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DoubleSingleWinResp), instance.GetType());
        {
            System.Collections.Generic.List<ProtoMessage.HighestSingleWin> pVals = instance.highest_single_wins;
            if (pVals != null)
            {
                foreach (var pVal in pVals)
                {
                    // A nested message uses the String (length-delimited) wire type. StartSubItem
                    // opens the frame, the HighestSingleWin overload of Write fills in its body,
                    // and EndSubItem closes the frame with the returned token. The calls must stay
                    // in this order and must pair up for each element.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(pVal, dest);
                    Write(pVal, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a DoubleSingleWinResp. Each field-1 entry is decoded as a nested HighestSingleWin, and
    /// each of those entries adds one element to the list.
    /// </summary>
    private static ProtoMessage.DoubleSingleWinResp Read(ProtoMessage.DoubleSingleWinResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.DoubleSingleWinResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    System.Collections.Generic.List<ProtoMessage.HighestSingleWin> newVals = instance.highest_single_wins;
                    // Elements are added to newVals, which is the instance's highest_single_wins
                    // list whenever that list is non-null.
                    if (newVals == null) { newVals = new System.Collections.Generic.List<ProtoMessage.HighestSingleWin>(); }
                    // As with the scalar lists, consecutive field-1 entries are read in one pass.
                    // TryReadFieldHeader stops at the first header with a different field number.
                    var startFieldNum = source.FieldNumber;
                    do
                    {
                        var sm = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the nested Read create a fresh HighestSingleWin for
                        // each element. Its own loop ends at the sub-item boundary set by
                        // StartSubItem.
                        var newVal = Read((ProtoMessage.HighestSingleWin)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(sm, source);
                        newVals.Add(newVal);
                    } while (source.TryReadFieldHeader(startFieldNum));
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.DoubleSingleWinResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.DoubleSingleWinResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes name, avatar and about as string fields 1, 2 and 3. A string that is null or empty is
    /// left out, so a reader cannot tell the two apart.
    /// </summary>
    private static void Write(ProtoMessage.EditUserInfoReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.EditUserInfoReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.EditUserInfoReq), instance.GetType());
        {
            string pVal = instance.name;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        {
            string pVal = instance.avatar;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        {
            string pVal = instance.about;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.EditUserInfoReq Read(ProtoMessage.EditUserInfoReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    // The null check keeps the current value of name whenever ReadString gives
                    // null. A non-null result replaces it.
                    string newVal = source.ReadString();
                    if (newVal != null) instance.name = newVal;
                }
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    if (newVal != null) instance.avatar = newVal;
                }
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    if (newVal != null) instance.about = newVal;
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.EditUserInfoReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes EditUserInfoResp with the same field layout as EditUserInfoReq: name as 1, avatar as
    /// 2, about as 3. Bytes from either type can therefore be read as the other.
    /// </summary>
    private static void Write(ProtoMessage.EditUserInfoResp instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.EditUserInfoResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.EditUserInfoResp), instance.GetType());
        {
            string pVal = instance.name;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        {
            string pVal = instance.avatar;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        {
            string pVal = instance.about;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.EditUserInfoResp Read(ProtoMessage.EditUserInfoResp instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    // This branch reads field 1 the same way as the request: a non-null string
                    // replaces name, and otherwise the current value stays.
                    string newVal = source.ReadString();
                    if (newVal != null) instance.name = newVal;
                }
            }
            else if (num == 2)
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    if (newVal != null) instance.avatar = newVal;
                }
            }
            else if (num == 3)
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    if (newVal != null) instance.about = newVal;
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.EditUserInfoResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.EditUserInfoResp(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a single string, email, as field 1, followed by any extension data. An empty email
    /// leaves the output with only extension data.
    /// </summary>
    private static void Write(ProtoMessage.EmailBonusReq instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.EmailBonusReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.EmailBonusReq), instance.GetType());
        {
            string pVal = instance.email;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.EmailBonusReq Read(ProtoMessage.EmailBonusReq instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.EmailBonusReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    // Assigned only when ReadString returns a non-null value. With no field 1 in
                    // the input, email keeps whatever the constructor set.
                    if (newVal != null) instance.email = newVal;
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.EmailBonusReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.EmailBonusReq(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes Error with message as field 1. A null or empty message produces no field, so the
    /// reader returns an Error with message left at its default.
    /// </summary>
    private static void Write(ProtoMessage.Error instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.Error)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.Error), instance.GetType());
        {
            string pVal = instance.message;
            if (pVal != null && pVal != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(pVal, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    private static ProtoMessage.Error Read(ProtoMessage.Error instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null) { instance = new ProtoMessage.Error(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                {
                    string newVal = source.ReadString();
                    // A later field-1 entry replaces an earlier one, so only the last message in
                    // the input is kept.
                    if (newVal != null) instance.message = newVal;
                }
            }
            else
            {
                if (instance == null) { instance = new ProtoMessage.Error(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
            }
        }
        if (instance == null) { instance = new ProtoMessage.Error(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes lottery_id and count as varint fields 1 and 2, skipped when zero. It then writes the
    /// positions list in unpacked form under field 3.
    /// </summary>
    private static void Write(ProtoMessage.FragmentInfo instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(ProtoMessage.FragmentInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.FragmentInfo), instance.GetType());
        int pVal = instance.lottery_id;
        if (pVal != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal, dest);
        }
        int pVal1 = instance.count;
        if (pVal1 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pVal1, dest);
        }
        {
            System.Collections.Generic.List<int> pVals = instance.positions;
            if (pVals != null)
            {
                // Each position gets its own field-3 header, and zeros are written too. For
                // example, [0, 4] produces two entries, while a null list produces none.
                foreach (var pVal2 in pVals)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(pVal2, dest);
                }
            }
        }
        // This call must come last, so that unknown fields saved during reading follow all of the
        // known fields in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
