/*
 * Converts JoinRoomResp objects to and from the protobuf wire format, as one part of a
 * TypeModel-based serializer split across partial files. Write emits each populated field in
 * ascending field-number order and hands nested messages to the matching Write overloads for their
 * types. Read loops over field headers, building the object lazily and dispatching nested messages
 * to the matching Read overloads. Field numbers not recognised here go into the object's extension
 * data on read and are appended back after the known fields on write. Both methods work on a
 * caller-supplied ProtoWriter or ProtoReader, so they run inside a larger stream rather than
 * owning it.
 */
using ProtoMessage;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoMessageSerializer : TypeModel
{
    /// <summary>
    /// Writes only fields that differ from their default value, so zero numbers, null references
    /// and empty strings take no bytes on the wire. A reader then sees them as absent and leaves
    /// the defaults in place.
    /// </summary>
    private static void Write(JoinRoomResp obj, ProtoWriter writer)
    {
        // Rejects derived types because this method only knows the fields declared on
        // JoinRoomResp, so a subclass's extra data would be silently lost.
        if(obj.GetType() != typeof(JoinRoomResp)) ThrowUnexpectedSubtype(typeof(JoinRoomResp), obj.GetType());
        if(obj.bet_config != null)
        {
            // Nested messages use the length-delimited wire type. StartSubItem and EndSubItem
            // bracket the inner write so the writer can fill in the byte length, and the token
            // from one must be passed to the other.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(obj.bet_config, writer);
            Write(obj.bet_config, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        // One int local is reused for every int32 field below, and int64 fields get their own
        // locals. The header goes out only when the value is nonzero, for example a value of 3
        // here produces the tag byte 0x10 (field 2, varint) and then 0x03.
        int val = obj.left_free_spin_number;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // WriteInt32 uses a plain varint, so a negative value takes ten bytes on the wire
            // rather than being zigzag encoded.
            ProtoWriter.WriteInt32(val, writer);
        }
        long val2 = obj.win_sum;
        if (val2 != default(long))
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(val2, writer);
        }
        val = obj.already_free_spin_number;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        val = obj.bet_index;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        val = obj.line;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        // Each element gets its own header and its own length-prefixed sub-item, so a list of two
        // StripInfo objects writes field 8 twice. Null means nothing is written, and an empty list
        // also writes nothing.
        if (obj.strip_info != null)
        {
            foreach (StripInfo item in obj.strip_info)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        val = obj.feature_mode;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        long val3 = obj.origin_win_sum;
        if (val3 != default(long))
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt64(val3, writer);
        }
        if (obj.sticky_list != null)
        {
            // Repeated ints are written unpacked, one header per element, even though Read also
            // accepts the packed form.
            foreach (int item in obj.sticky_list)
            {
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        string str = obj.bonus_multiple;
        // Both null and "" count as unset, so an empty string does not survive a round trip as
        // distinct from null.
        if (str != null && str != "")
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        if (obj.jackpot_info != null)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(obj.jackpot_info, writer);
            Write(obj.jackpot_info, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        val = obj.novice_level;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        str = obj.pay_table_values;
        if (str != null && str != "")
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
            ProtoWriter.WriteString(str, writer);
        }
        if (obj.strip_start_indexes != null)
        {
            foreach (int item in obj.strip_start_indexes)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        if (obj.wild_indexes != null)
        {
            foreach (int item in obj.wild_indexes)
            {
                ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        if (obj.postion_list != null)
        {
            foreach (int item in obj.postion_list)
            {
                ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        val = obj.el_count;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        val = obj.mul;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        val3 = obj.reward;
        if (val3 != default(long))
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt64(val3, writer);
        }
        val = obj.surplus;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if (obj.wild_times != null)
        {
            foreach (int item in obj.wild_times)
            {
                ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
                ProtoWriter.WriteInt32(item, writer);
            }
        }
        val = obj.chip_bonus_spin_num;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        val = obj.chip_bonus_left_spin_num;
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if (obj.chipInfo != null)
        {
            foreach (ChipInfo item in obj.chipInfo)
            {
                ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
                SubItemToken tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        if (obj.mammoth_mini_game_resp != null)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
            SubItemToken tok = ProtoWriter.StartSubItem(obj.mammoth_mini_game_resp, writer);
            Write(obj.mammoth_mini_game_resp, writer);
            ProtoWriter.EndSubItem(tok, writer);
        }
        // Emits any unknown fields captured by Read after all known fields, so data from newer
        // senders passes through a read-write round trip.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// When obj is null, no instance exists until the first field header is read, and each case
    /// creates one then. The reader is told about the new instance through NoteObject before any
    /// fields are stored on it.
    /// </summary>
    private static JoinRoomResp Read(JoinRoomResp obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns zero or less when the current message or sub-item has no more
        // fields, which ends the loop. Fields may arrive in any order, and a repeated scalar field
        // overwrites the earlier value.
        while ((num = reader.ReadFieldHeader()) > 0) switch (num)
        {
            case 1:
                // Every case repeats this lazy creation, so whichever field arrives first
                // allocates the object.
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    BetConfig tmp;
                    SubItemToken tok = ProtoReader.StartSubItem(reader);
                    // Passes the existing bet_config so a second occurrence of field 1 merges into
                    // the same instance rather than replacing it. The result replaces the field
                    // only when it is non-null.
                    tmp = Read(obj.bet_config, reader);
                    ProtoReader.EndSubItem(tok, reader);
                    if (tmp != null) obj.bet_config = tmp;
                }
                break;
            case 2:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                // A field missing from the input leaves the property as it was, which for a fresh
                // object is the default that Write skipped.
                obj.left_free_spin_number = reader.ReadInt32();
                break;
            case 3:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.win_sum = reader.ReadInt64();
                break;
            case 5:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.already_free_spin_number = reader.ReadInt32();
                break;
            case 6:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.bet_index = reader.ReadInt32();
                break;
            case 7:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.line = reader.ReadInt32();
                break;
            case 8:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<StripInfo> list = obj.strip_info;
                    if (list == null) list = new List<StripInfo>();
                    // Captures the field number so TryReadFieldHeader can consume further headers
                    // only while they carry the same number. A run of consecutive field 8 entries
                    // is read in this one loop, and the first different header is left for the
                    // outer switch.
                    int field = reader.FieldNumber;
                    do
                    {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        // Each element is read into a new StripInfo, not merged with any existing
                        // element, and is then appended in wire order.
                        StripInfo item = Read((StripInfo)null, reader);
                        ProtoReader.EndSubItem(tok, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(field));
                }
                break;
            case 9:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.feature_mode = reader.ReadInt32();
                break;
            case 10:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.origin_win_sum = reader.ReadInt64();
                break;
            case 11:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<int> list = obj.sticky_list;
                    if (list == null) list = new List<int>();
                    // Accepts both encodings of a repeated int. The unpacked form has one varint
                    // per header. The packed form is a single length-delimited block, for example
                    // field 11 holding 1 and 2 arrives as 0x5A, length 2, then 0x01 0x02.
                    if (reader.WireType != WireType.String)
                    {
                        // Unpacked path: keeps reading varints while the next header is still
                        // field 11, so adjacent entries are gathered without returning to the
                        // switch.
                        int field = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        // Packed path: HasSubValue keeps returning true until the block's length
                        // is used up, so every varint inside it is appended. An empty packed block
                        // adds nothing.
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                }
                break;
            case 12:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    // ReadString is given only a length-delimited field here. The null check keeps
                    // the previous value if nothing is returned.
                    var tmp = reader.ReadString();
                    if (tmp != null) obj.bonus_multiple = tmp;
                }
                break;
            case 13:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    JackpotInfo tmp;
                    SubItemToken tok = ProtoReader.StartSubItem(reader);
                    // Same merge-into-existing behaviour as field 1, so repeated jackpot_info
                    // occurrences combine rather than replace.
                    tmp = Read(obj.jackpot_info, reader);
                    ProtoReader.EndSubItem(tok, reader);
                    if (tmp != null) obj.jackpot_info = tmp;
                }
                break;
            case 14:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.novice_level = reader.ReadInt32();
                break;
            case 15:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    var tmp = reader.ReadString();
                    if (tmp != null) obj.pay_table_values = tmp;
                }
                break;
            case 16:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<int> list = obj.strip_start_indexes;
                    if (list == null) list = new List<int>();
                    // Same dual-format handling as sticky_list, so senders using either packed or
                    // unpacked encoding for field 16 are read the same way.
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                }
                break;
            case 17:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<int> list = obj.wild_indexes;
                    if (list == null) list = new List<int>();
                    // Same packed and unpacked handling, applied to field 17.
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                }
                break;
            case 18:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<int> list = obj.postion_list;
                    if (list == null) list = new List<int>();
                    // Same packed and unpacked handling, applied to field 18.
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                }
                break;
            case 19:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.el_count = reader.ReadInt32();
                break;
            case 20:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.mul = reader.ReadInt32();
                break;
            case 21:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                // Fields 3, 10 and 21 are read as int64 to match the WriteInt64 calls, and all
                // other numeric fields are read as int32.
                obj.reward = reader.ReadInt64();
                break;
            case 22:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.surplus = reader.ReadInt32();
                break;
            case 23:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<int> list = obj.wild_times;
                    if (list == null) list = new List<int>();
                    // Same packed and unpacked handling, applied to field 23.
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                }
                break;
            case 24:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.chip_bonus_spin_num = reader.ReadInt32();
                break;
            case 25:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                obj.chip_bonus_left_spin_num = reader.ReadInt32();
                break;
            case 26:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    List<ChipInfo> list = obj.chipInfo;
                    if (list == null) list = new List<ChipInfo>();
                    // Mirrors the strip_info loop. Each ChipInfo is read fresh into a new object
                    // and appended, and the loop stops at the first header with a different field
                    // number.
                    int field = reader.FieldNumber;
                    do
                    {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        ChipInfo item = Read((ChipInfo)null, reader);
                        ProtoReader.EndSubItem(tok, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(field));
                }
                break;
            case 27:
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                {
                    MammothMiniGameResp tmp;
                    SubItemToken tok = ProtoReader.StartSubItem(reader);
                    // Merges into any existing mammoth_mini_game_resp, so a repeated field 27 is
                    // combined with the earlier one.
                    tmp = Read(obj.mammoth_mini_game_resp, reader);
                    ProtoReader.EndSubItem(tok, reader);
                    if (tmp != null) obj.mammoth_mini_game_resp = tmp;
                }
                break;
            default:
                // Any other field number lands here, including 4, which this type does not define.
                // The raw field is stored as extension data on the object rather than skipped,
                // which is what lets Write reproduce it later.
                if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
                reader.AppendExtensionData(obj);
                break;
        }
        // Ensures a non-null result even for an empty message. A zero-length sub-item produces a
        // JoinRoomResp whose fields all hold their defaults, rather than null.
        if (obj == null) ProtoReader.NoteObject(obj = new JoinRoomResp(), reader);
        return obj;
    }
}
