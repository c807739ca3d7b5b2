/*
 * Converts several message types to and from the protobuf wire format, with one static Read and/or
 * Write method per type, all overloads distinguished only by their first parameter. Each Write
 * rejects derived types, emits only fields holding a non-default value in ascending field-number
 * order, and ends by re-emitting any stored extension data. Each Read loops over field headers,
 * creates the target object lazily the first time it needs one, and dispatches on the field
 * number. Unknown fields go into the object's extension data, so a Read followed by the matching
 * Write can carry fields this code does not name. A message with no fields still yields a fresh
 * instance rather than null.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoMessage;
using System;
using System.Collections.Generic;

/// <summary>
/// Auto generated code
/// </summary>
public sealed partial class ProtoMessageSerializer : TypeModel
{
    /// <summary>
    /// Fills obj from the reader, or builds a new LoginReq if obj is null; the returned reference
    /// is the one callers must keep, since obj may have been replaced. Fields 1, 2 and 7 are int32
    /// values; 3, 4, 5, 6, 8, 9, 10, 11 and 12 are strings; any other number is kept as extension
    /// data.
    /// </summary>
    private static LoginReq Read(LoginReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 once the message or enclosing sub-item is exhausted, so the
        // loop ends cleanly on an empty or fully consumed payload. A field that appears twice is
        // simply overwritten by the later value.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                // The instance is created only when a field is actually present and is registered
                // with the reader through NoteObject before any value is stored in it. The same
                // guarded block is repeated in every branch, so whichever field arrives first
                // creates the object.
                if (obj == null)
                {
                    LoginReq parameter = new LoginReq();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                    obj = parameter;
                }
                // Decodes a varint as a 32-bit signed value; user_type is then set and control
                // falls through to the next header without an explicit continue.
                num2 = reader.ReadInt32();
                obj.user_type = num2;
            }
            else
            {
                // The dispatch is nested rather than flat. Numbers 2, 3, 4 and 6 are tested
                // directly, while 5, 7 and 8 are handled by the else branches of the "!=" tests
                // further down. When adding a field, trace which branch a given number actually
                // lands in.
                if (num == 2)
                {
                    if (obj == null)
                    {
                        LoginReq parameter2 = new LoginReq();
                        global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                        obj = parameter2;
                    }
                    num2 = reader.ReadInt32();
                    obj.platform = num2;
                    // Each handled field continues the loop at once, so no branch can fall into
                    // the code that handles field 8 after the nested block.
                    continue;
                }
                if (num == 3)
                {
                    if (obj == null)
                    {
                        LoginReq parameter3 = new LoginReq();
                        global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
                        obj = parameter3;
                    }
                    // A null result leaves any value already in device_id untouched; the same null
                    // check guards every string field in these Read methods.
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        obj.device_id = text;
                        continue;
                    }
                    continue;
                }
                if (num == 4)
                {
                    if (obj == null)
                    {
                        LoginReq parameter4 = new LoginReq();
                        global::ProtoBuf.ProtoReader.NoteObject(parameter4, reader);
                        obj = parameter4;
                    }
                    string text2 = reader.ReadString();
                    if (text2 != null)
                    {
                        obj.name = text2;
                        continue;
                    }
                    continue;
                }
                else if (num != 5)
                {
                    // Reached for any number other than 1 to 5. Field 6 is sns_user_id, and
                    // anything that is not 7 moves on to the next test.
                    if (num == 6)
                    {
                        if (obj == null)
                        {
                            LoginReq parameter5 = new LoginReq();
                            global::ProtoBuf.ProtoReader.NoteObject(parameter5, reader);
                            obj = parameter5;
                        }
                        string text3 = reader.ReadString();
                        if (text3 != null)
                        {
                            obj.sns_user_id = text3;
                            continue;
                        }
                        continue;
                    }
                    else if (num != 7)
                    {
                        // Inside this block the number is known not to be 1 through 8, so it
                        // handles 9 to 12 and treats everything else as unknown.
                        if (num != 8)
                        {
                            if (num == 9)
                            {
                                if (obj == null)
                                {
                                    LoginReq parameter6 = new LoginReq();
                                    global::ProtoBuf.ProtoReader.NoteObject(parameter6, reader);
                                    obj = parameter6;
                                }
                                string text4 = reader.ReadString();
                                if (text4 != null)
                                {
                                    obj.country = text4;
                                    continue;
                                }
                                continue;
                            }
                            else if (num == 10)
                            {
                                if (obj == null)
                                {
                                    LoginReq parameter7 = new LoginReq();
                                    global::ProtoBuf.ProtoReader.NoteObject(parameter7, reader);
                                    obj = parameter7;
                                }
                                string text5 = reader.ReadString();
                                if (text5 != null)
                                {
                                    obj.version = text5;
                                    continue;
                                }
                                continue;
                            }
                            else if (num == 11)
                            {
                                if (obj == null)
                                {
                                    LoginReq parameter8 = new LoginReq();
                                    global::ProtoBuf.ProtoReader.NoteObject(parameter8, reader);
                                    obj = parameter8;
                                }
                                string text6 = reader.ReadString();
                                if (text6 != null)
                                {
                                    obj.app_id = text6;
                                    continue;
                                }
                                continue;
                            }
                            else if (num == 12)
                            {
                                if (obj == null)
                                {
                                    LoginReq parameter9 = new LoginReq();
                                    global::ProtoBuf.ProtoReader.NoteObject(parameter9, reader);
                                    obj = parameter9;
                                }
                                string text7 = reader.ReadString();
                                if (text7 != null)
                                {
                                    obj.device = text7;
                                    continue;
                                }
                                continue;
                            }
                            else
                            {
                                // For example, field 13 reaches this branch and is preserved
                                // rather than skipped, so a newer sender's data survives a read
                                // and rewrite.
                                if (obj == null)
                                {
                                    LoginReq parameter10 = new LoginReq();
                                    global::ProtoBuf.ProtoReader.NoteObject(parameter10, reader);
                                    obj = parameter10;
                                }
                                // Stores the current field's raw encoded bytes in the object's
                                // extension data; the reader advances past the field as part of
                                // this call.
                                reader.AppendExtensionData(obj);
                                continue;
                            }
                        }
                        // Only field number 8 reaches this point, because every branch inside the
                        // "num != 8" block ends in continue. The value is stored as email.
                        if (obj == null)
                        {
                            LoginReq parameter11 = new LoginReq();
                            global::ProtoBuf.ProtoReader.NoteObject(parameter11, reader);
                            obj = parameter11;
                        }
                        string text8 = reader.ReadString();
                        if (text8 != null)
                        {
                            obj.email = text8;
                            continue;
                        }
                        continue;
                    }
                    else
                    {
                        // Reached only for field 7, the else of "num != 7". utc_offset is a signed
                        // int32, so negative offsets arrive as ten-byte varints.
                        if (obj == null)
                        {
                            LoginReq parameter12 = new LoginReq();
                            global::ProtoBuf.ProtoReader.NoteObject(parameter12, reader);
                            obj = parameter12;
                        }
                        num2 = reader.ReadInt32();
                        obj.utc_offset = num2;
                        continue;
                    }
                }
                else
                {
                    // Reached only for field 5, the else of "num != 5", which sets avatar.
                    if (obj == null)
                    {
                        LoginReq parameter13 = new LoginReq();
                        global::ProtoBuf.ProtoReader.NoteObject(parameter13, reader);
                        obj = parameter13;
                    }
                    string text9 = reader.ReadString();
                    if (text9 != null)
                    {
                        obj.avatar = text9;
                        continue;
                    }
                    continue;
                }
            }
        }
        // An empty or zero-length message never enters the loop. A new LoginReq is created here,
        // so callers never receive null.
        if (obj == null)
        {
            LoginReq parameter14 = new LoginReq();
            global::ProtoBuf.ProtoReader.NoteObject(parameter14, reader);
            obj = parameter14;
        }
        return obj;
    }

    /// <summary>
    /// Writes MachineInfo as four optional fields: 1 id, 2 name, 3 code and 4 status. A zero or
    /// empty field produces no bytes, so an all-default object encodes to nothing apart from any
    /// extension data.
    /// </summary>
    private static void Write(MachineInfo obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance is rejected here, because its extra
        // members would otherwise be silently dropped from the output.
        if (obj.GetType() != typeof(MachineInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(MachineInfo), obj.GetType());
        }
        int id = obj.id;
        // A zero id is omitted, and the reader then leaves it at its default. For id = 5 the
        // output is header byte 8 ((1 << 3) | 0 for Variant) followed by byte 5; a negative id
        // takes ten bytes.
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        string name = obj.name;
        // Both null and empty names are skipped. "ab" would be written as header 18 ((2 << 3) |
        // 2), length 2, then the two UTF-8 bytes.
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        int code = obj.code;
        if (code != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(code, writer);
        }
        int status = obj.status;
        if (status != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(status, writer);
        }
        // Re-emits unknown fields captured by the matching Read, after all known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads MachineInfo using the same field numbers that the Write above produces. The flat
    /// if/else chain means any number outside 1 to 4 is preserved as extension data.
    /// </summary>
    private static MachineInfo Read(MachineInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                if (obj == null)
                {
                    MachineInfo parameter = new MachineInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                    obj = parameter;
                }
                num2 = reader.ReadInt32();
                obj.id = num2;
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    MachineInfo parameter2 = new MachineInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                    obj = parameter2;
                }
                // If the reader yields null, the current name is kept instead of being cleared.
                string text = reader.ReadString();
                if (text != null)
                {
                    obj.name = text;
                }
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    MachineInfo parameter3 = new MachineInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
                    obj = parameter3;
                }
                num2 = reader.ReadInt32();
                obj.code = num2;
            }
            else if (num == 4)
            {
                if (obj == null)
                {
                    MachineInfo parameter4 = new MachineInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter4, reader);
                    obj = parameter4;
                }
                num2 = reader.ReadInt32();
                obj.status = num2;
            }
            else
            {
                if (obj == null)
                {
                    MachineInfo parameter5 = new MachineInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter5, reader);
                    obj = parameter5;
                }
                // Covers both unknown numbers and fields from newer schemas, keeping them for the
                // next Write.
                reader.AppendExtensionData(obj);
            }
        }
        // Guarantees a non-null, reader-registered result even when no header was read.
        if (obj == null)
        {
            MachineInfo parameter6 = new MachineInfo();
            global::ProtoBuf.ProtoReader.NoteObject(parameter6, reader);
            obj = parameter6;
        }
        return obj;
    }

    /// <summary>
    /// Writes MagnetsJackpot with two repeated fields and one scalar. Both lists are emitted
    /// element by element, each with its own header, rather than as a packed block. A null list
    /// writes nothing, and so does an empty one.
    /// </summary>
    private static void Write(MagnetsJackpot obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MagnetsJackpot))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(MagnetsJackpot), obj.GetType());
        }
        List<double> jackpot_list = obj.jackpot_list;
        if (jackpot_list != null)
        {
            // Each double costs a header byte 9 ((1 << 3) | 1 for Fixed64) plus eight bytes. A
            // list of three values therefore takes 27 bytes.
            foreach (double value in jackpot_list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Fixed64, writer);
                ProtoWriter.WriteDouble(value, writer);
            }
        }
        List<long> init_list = obj.init_list;
        if (init_list != null)
        {
            // int64 values use the Variant wire type with header byte 16 ((2 << 3) | 0). Small
            // positive values take one byte each, while negative values take ten.
            foreach (long value2 in init_list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(value2, writer);
            }
        }
        // min_bet follows the same rule as the other scalars: it is written only when it is
        // non-zero.
        int min_bet = obj.min_bet;
        if (min_bet != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(min_bet, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads MagnetsJackpot. Both repeated fields accept either the packed form (one
    /// length-delimited block) or the unpacked form (one header per value), so payloads from
    /// encoders using either style decode the same way.
    /// </summary>
    private static MagnetsJackpot Read(MagnetsJackpot obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            List<double> list;
            if (num == 1)
            {
                if (obj == null)
                {
                    MagnetsJackpot parameter = new MagnetsJackpot();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                    obj = parameter;
                }
                // New values are appended to whatever list is already referenced, so repeated
                // occurrences of field 1, packed or not, add up instead of replacing one another.
                list = obj.jackpot_list;
                if (list == null)
                {
                    list = new List<double>();
                }
                // A length-delimited header on a repeated numeric field means packed encoding. For
                // example, three doubles packed arrive as header 10, length 24, then 24 bytes.
                if (reader.WireType == WireType.String)
                {
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // HasSubValue reports whether bytes remain inside the packed block, and each
                    // ReadDouble consumes eight of them. The loop stops exactly at the block's
                    // end.
                    while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Fixed64, reader))
                    {
                        list.Add(reader.ReadDouble());
                    }
                    // EndSubItem must pair with the StartSubItem token to return the reader to the
                    // outer message. Skipping it would leave the reader positioned inside the
                    // block.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                else
                {
                    // In the unpacked case the first value's header has already been read by the
                    // outer loop. TryReadFieldHeader then consumes the next header only if it
                    // carries the same field number; otherwise it leaves that header for the outer
                    // loop to dispatch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        list.Add(reader.ReadDouble());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    MagnetsJackpot parameter2 = new MagnetsJackpot();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                    obj = parameter2;
                }
                // Same accumulation rule as field 1, applied to the int64 list.
                List<long> list2 = obj.init_list;
                if (list2 == null)
                {
                    list2 = new List<long>();
                }
                // Packed int64 values are varints of varying length, so the loop relies on
                // HasSubValue rather than on a fixed element size.
                if (reader.WireType == WireType.String)
                {
                    SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
                    {
                        list2.Add(reader.ReadInt64());
                    }
                    global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                }
                else
                {
                    int fieldNumber2 = reader.FieldNumber;
                    do
                    {
                        list2.Add(reader.ReadInt64());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber2));
                }
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    MagnetsJackpot parameter3 = new MagnetsJackpot();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
                    obj = parameter3;
                }
                int num2 = reader.ReadInt32();
                obj.min_bet = num2;
            }
            else
            {
                if (obj == null)
                {
                    MagnetsJackpot parameter4 = new MagnetsJackpot();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter4, reader);
                    obj = parameter4;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            MagnetsJackpot parameter5 = new MagnetsJackpot();
            global::ProtoBuf.ProtoReader.NoteObject(parameter5, reader);
            obj = parameter5;
        }
        return obj;
    }

    /// <summary>
    /// Writes MammothJackpot: field 1 is a repeated int64 list, written unpacked, and field 2 is
    /// min_bet, omitted when it is zero.
    /// </summary>
    private static void Write(MammothJackpot obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MammothJackpot))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(MammothJackpot), obj.GetType());
        }
        List<long> jackpot_list = obj.jackpot_list;
        if (jackpot_list != null)
        {
            // One header and one varint are written per element, in list order. The reader
            // reproduces that order because it appends values as it goes.
            foreach (long value in jackpot_list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(value, writer);
            }
        }
        int min_bet = obj.min_bet;
        if (min_bet != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(min_bet, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads MammothJackpot with the same packed-or-unpacked handling used for MagnetsJackpot's
    /// lists.
    /// </summary>
    private static MammothJackpot Read(MammothJackpot obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // The tests run in inverted order: anything other than 1 is checked against 2 first,
            // then falls to extension data. Field 1 is handled in the final else.
            if (num != 1)
            {
                if (num == 2)
                {
                    if (obj == null)
                    {
                        MammothJackpot parameter = new MammothJackpot();
                        global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                        obj = parameter;
                    }
                    int num2 = reader.ReadInt32();
                    obj.min_bet = num2;
                }
                else
                {
                    if (obj == null)
                    {
                        MammothJackpot parameter2 = new MammothJackpot();
                        global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                        obj = parameter2;
                    }
                    reader.AppendExtensionData(obj);
                }
            }
            else
            {
                if (obj == null)
                {
                    MammothJackpot parameter3 = new MammothJackpot();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
                    obj = parameter3;
                }
                List<long> list = obj.jackpot_list;
                if (list == null)
                {
                    list = new List<long>();
                }
                // Field 1 accepts a packed varint block as well as individual headers, even though
                // the Write above only produces the unpacked form.
                if (reader.WireType == WireType.String)
                {
                    SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
                    {
                        list.Add(reader.ReadInt64());
                    }
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                }
                else
                {
                    // Consecutive field-1 headers are consumed here in a tight loop. A different
                    // field number returns control to the outer dispatch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        list.Add(reader.ReadInt64());
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
            }
        }
        if (obj == null)
        {
            MammothJackpot parameter4 = new MammothJackpot();
            global::ProtoBuf.ProtoReader.NoteObject(parameter4, reader);
            obj = parameter4;
        }
        return obj;
    }

    /// <summary>
    /// MammothMiniGameReq carries a single int32, index, as field 1. A zero index writes no bytes,
    /// so the message body can be empty.
    /// </summary>
    private static void Write(MammothMiniGameReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MammothMiniGameReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(MammothMiniGameReq), obj.GetType());
        }
        int index = obj.index;
        if (index != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(index, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads index from field 1 and keeps every other field as extension data. An empty body yields
    /// a new instance with index at its default.
    /// </summary>
    private static MammothMiniGameReq Read(MammothMiniGameReq obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (obj == null)
                {
                    MammothMiniGameReq parameter = new MammothMiniGameReq();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                    obj = parameter;
                }
                int num2 = reader.ReadInt32();
                obj.index = num2;
            }
            else
            {
                if (obj == null)
                {
                    MammothMiniGameReq parameter2 = new MammothMiniGameReq();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                    obj = parameter2;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            MammothMiniGameReq parameter3 = new MammothMiniGameReq();
            global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
            obj = parameter3;
        }
        return obj;
    }

    /// <summary>
    /// Writes MammothMiniGameResp: index (int32, field 1), jackpot (int64, field 2) and scatter_num
    /// (int32, field 3), each omitted when it is zero.
    /// </summary>
    private static void Write(MammothMiniGameResp obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(MammothMiniGameResp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(MammothMiniGameResp), obj.GetType());
        }
        int index = obj.index;
        if (index != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(index, writer);
        }
        // jackpot uses the 64-bit writer, so values above int.MaxValue are kept intact; the reader
        // pairs it with ReadInt64.
        long jackpot = obj.jackpot;
        if (jackpot != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(jackpot, writer);
        }
        int scatter_num = obj.scatter_num;
        if (scatter_num != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(scatter_num, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads MammothMiniGameResp using the field numbers and widths chosen by the Write above.
    /// </summary>
    private static MammothMiniGameResp Read(MammothMiniGameResp obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                if (obj == null)
                {
                    MammothMiniGameResp parameter = new MammothMiniGameResp();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                    obj = parameter;
                }
                num2 = reader.ReadInt32();
                obj.index = num2;
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    MammothMiniGameResp parameter2 = new MammothMiniGameResp();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                    obj = parameter2;
                }
                // Reading field 2 as a 64-bit value keeps large jackpot amounts whole. Reading it
                // with ReadInt32 would not match the 64-bit writer.
                long num3 = reader.ReadInt64();
                obj.jackpot = num3;
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    MammothMiniGameResp parameter3 = new MammothMiniGameResp();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
                    obj = parameter3;
                }
                num2 = reader.ReadInt32();
                obj.scatter_num = num2;
            }
            else
            {
                if (obj == null)
                {
                    MammothMiniGameResp parameter4 = new MammothMiniGameResp();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter4, reader);
                    obj = parameter4;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            MammothMiniGameResp parameter5 = new MammothMiniGameResp();
            global::ProtoBuf.ProtoReader.NoteObject(parameter5, reader);
            obj = parameter5;
        }
        return obj;
    }

    /// <summary>
    /// Writes NoviceReward as two int32 counters (fields 1 and 2) and two flags (fields 3 and 4).
    /// Zero counters and false flags produce no bytes.
    /// </summary>
    private static void Write(NoviceReward obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(NoviceReward))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(NoviceReward), obj.GetType());
        }
        int num15x = obj.num15x;
        if (num15x != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num15x, writer);
        }
        int num20x = obj.num20x;
        if (num20x != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num20x, writer);
        }
        // A false flag is never written, so on reading an absent field 3 leaves isnum15x at its
        // default. When true, the output is header 24 ((3 << 3) | 0) followed by value byte 1.
        bool isnum15x = obj.isnum15x;
        if (isnum15x)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isnum15x, writer);
        }
        bool isnum20x = obj.isnum20x;
        if (isnum20x)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(isnum20x, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads NoviceReward: fields 1 and 2 go into the counters, 3 and 4 into the flags, and any
    /// other field is kept as extension data.
    /// </summary>
    private static NoviceReward Read(NoviceReward obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            int num2;
            if (num == 1)
            {
                if (obj == null)
                {
                    NoviceReward parameter = new NoviceReward();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter, reader);
                    obj = parameter;
                }
                num2 = reader.ReadInt32();
                obj.num15x = num2;
            }
            else if (num == 2)
            {
                if (obj == null)
                {
                    NoviceReward parameter2 = new NoviceReward();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter2, reader);
                    obj = parameter2;
                }
                num2 = reader.ReadInt32();
                obj.num20x = num2;
            }
            else if (num == 3)
            {
                if (obj == null)
                {
                    NoviceReward parameter3 = new NoviceReward();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter3, reader);
                    obj = parameter3;
                }
                // ReadBoolean decodes the varint. The flag is overwritten only when the field is
                // present, so flags absent from the payload keep their current value.
                bool flag = reader.ReadBoolean();
                obj.isnum15x = flag;
            }
            else if (num == 4)
            {
                if (obj == null)
                {
                    NoviceReward parameter4 = new NoviceReward();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter4, reader);
                    obj = parameter4;
                }
                bool flag2 = reader.ReadBoolean();
                obj.isnum20x = flag2;
            }
            else
            {
                if (obj == null)
                {
                    NoviceReward parameter5 = new NoviceReward();
                    global::ProtoBuf.ProtoReader.NoteObject(parameter5, reader);
                    obj = parameter5;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            NoviceReward parameter6 = new NoviceReward();
            global::ProtoBuf.ProtoReader.NoteObject(parameter6, reader);
            obj = parameter6;
        }
        return obj;
    }

    /// <summary>
    /// Writes OrderReq in ascending field order, from 1 to 12. Eight of the fields are strings, two
    /// are int32 values and two are booleans; each is skipped when it holds its default (null or
    /// empty, zero, or false).
    /// </summary>
    private static void Write(OrderReq obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(OrderReq))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(OrderReq), obj.GetType());
        }
        // Fields 1 to 6 are all length-delimited strings written only when non-empty, so an unset
        // region and an empty region encode identically.
        string region = obj.region;
        if (region != null && region != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(region, writer);
        }
        string data = obj.data;
        if (data != null && data != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(data, writer);
        }
        string signature = obj.signature;
        if (signature != null && signature != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(signature, writer);
        }
        string buy_time = obj.buy_time;
        if (buy_time != null && buy_time != "")
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(buy_time, writer);
        }
        string return_time = obj.return_time;
        if (return_time != null && return_time != "")
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(return_time, writer);
        }
        string entrance = obj.entrance;
        if (entrance != null && entrance != "")
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(entrance, writer);
        }
        // item_id sits between the string fields as field 7, using a varint with header byte 56
        // ((7 << 3) | 0).
        int item_id = obj.item_id;
        if (item_id != 0)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(item_id, writer);
        }
        string order_id = obj.order_id;
        if (order_id != null && order_id != "")
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(order_id, writer);
        }
        // is_test (field 9) and is_promote (field 10) are written only when true, so a reader
        // cannot tell a false flag from a missing one.
        bool is_test = obj.is_test;
        if (is_test)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(is_test, writer);
        }
        bool is_promote = obj.is_promote;
        if (is_promote)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(is_promote, writer);
        }
        string version = obj.version;
        if (version != null && version != "")
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
            ProtoWriter.WriteString(version, writer);
        }
        // type is field 12; its header is byte 96 ((12 << 3) | 0), which still fits in a single
        // varint byte.
        int type = obj.type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        // Appends any unknown fields carried on this OrderReq after field 12.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
