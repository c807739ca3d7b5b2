/*
 * Converts a set of ProtoMessage types to and from the protocol buffer wire format, using a Write
 * and Read overload pair per type on a partial TypeModel subclass. Each Write emits its known
 * fields in ascending field-number order, skips scalars that equal their type default, and then
 * appends any unknown fields the object carries. Each Read loops over field headers, dispatches on
 * the field number, and keeps unrecognised fields as extension data. Nested messages go through
 * the overload that matches their static type, between a StartSubItem and EndSubItem pair that
 * brackets the length-delimited block. Every Read creates its target lazily on the first field,
 * and returns a fresh empty instance rather than null when the input holds no fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoMessage;

public sealed partial class ProtoMessageSerializer : TypeModel
{
    /// <summary>
    /// Fills l, or a new PromoteInfo when l is null, from fields 1 to 4, which map to item,
    /// display_secenes, count and left_time; field order in the input does not matter because each
    /// header is dispatched on its own.
    /// </summary>
    static ProtoMessage.PromoteInfo Read(ProtoMessage.PromoteInfo l, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, so when this
        // runs on a nested value the caller must already have called StartSubItem, or the loop
        // would run on into the outer message's fields.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created only once a field arrives, and NoteObject registers
                    // it with the reader before any nested value is read into it.
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    var __item = l.item;
                    // StartSubItem returns a token that EndSubItem must receive. Between the two
                    // calls, the nested Read stops at the sub-message's length boundary.
                    var __tok_item = ProtoReader.StartSubItem(source);
                    // The current l.item is passed in, so the matching Read overload starts from
                    // that instance instead of from null.
                    var __sub_item = Read(__item, source);
                    ProtoReader.EndSubItem(__tok_item, source);
                    // Only a non-null result replaces the field; otherwise l.item keeps its
                    // previous value.
                    if (__sub_item!=null) l.item = __sub_item;
                    continue;
                case 2:
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    List<string> display_secenes = l.display_secenes;
                    if (display_secenes == null) display_secenes = new List<string>();
                    // The field number is captured so that TryReadFieldHeader consumes the next
                    // header only when it repeats that number. With three consecutive field-2
                    // entries, the do-while makes three ReadString calls without going back to the
                    // outer switch.
                    var __tag_display_secenes = source.FieldNumber;
                    do { display_secenes.Add(source.ReadString()); } while (source.TryReadFieldHeader(__tag_display_secenes));
                    continue;
                case 3:
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int count = default(int);
                    count = (int)source.ReadInt32();
                    l.count = count;
                    continue;
                case 4:
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    long left_time = default(long);
                    left_time = (long)source.ReadInt64();
                    l.left_time = left_time;
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    // Unknown field numbers are not dropped: AppendExtensionData keeps the raw
                    // field on l, so it travels with the object.
                    source.AppendExtensionData(l);
                    continue;
            }
        // l is still null here only when the message had no fields at all, for example a
        // zero-length sub-item. An empty PromoteInfo is returned in that case, so callers never
        // receive null.
        if (l == null) { var tmp = new ProtoMessage.PromoteInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// Writes each entry of promoteInfos as its own field-1 record. A null list and an empty list
    /// both produce no bytes.
    /// </summary>
    static void Write(ProtoMessage.PromoteInfoResp o, ProtoWriter dest)
    {
        // Only the exact PromoteInfoResp type is accepted. A derived instance raises through
        // ThrowUnexpectedSubtype instead of being written without the fields this overload does
        // not know.
        if (o.GetType() != typeof(ProtoMessage.PromoteInfoResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.PromoteInfoResp), o.GetType());
        List<ProtoMessage.PromoteInfo> promoteInfos = o.promoteInfos;
        if (promoteInfos != null)
            for (int i = 0, count = promoteInfos.Count; i < count; ++i)
            {
                ProtoMessage.PromoteInfo promoteInfo = promoteInfos[i];
                // The header (1 << 3) | 2 = 0x0A marks a length-delimited value, and it must come
                // before StartSubItem. StartSubItem and EndSubItem bracket the nested bytes so the
                // writer can give them their length prefix.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var tok = ProtoWriter.StartSubItem(promoteInfo, dest);
                // Overload resolution on the static type PromoteInfo picks the nested writer.
                Write(promoteInfo, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        // Extension data captured by an earlier Read is appended after the known fields.
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// Every field-1 record becomes a new PromoteInfo decoded from null, so list entries are never
    /// shared with existing objects; all other field numbers go to extension data.
    /// </summary>
    static ProtoMessage.PromoteInfoResp Read(ProtoMessage.PromoteInfoResp l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    List<ProtoMessage.PromoteInfo> promoteInfos = l.promoteInfos;
                    if (promoteInfos == null) promoteInfos = new List<ProtoMessage.PromoteInfo>();
                    var __tag_promoteInfos = source.FieldNumber;
                    // Each pass brackets one element with StartSubItem and EndSubItem. Because
                    // Read never returns null, Add always receives an instance. A run of four
                    // consecutive field-1 records adds four elements in one do-while.
                    do { var tmp15 = promoteInfos; var tok15 = ProtoReader.StartSubItem(source); var tmp16 = Read((ProtoMessage.PromoteInfo) null, source); ProtoReader.EndSubItem(tok15, source); tmp15.Add(tmp16);} while (source.TryReadFieldHeader(__tag_promoteInfos));
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.PromoteInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        // Same empty-input rule as above: a message with no fields yields a new PromoteInfoResp.
        if (l == null) { var tmp = new ProtoMessage.PromoteInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// Writes the item entries under field 1, then scalar fields 2 to 11 in order. Each scalar is
    /// skipped when it equals its default, so 0, 0L, 0.0 and null or empty strings produce no
    /// bytes. On reading, those properties keep whatever a freshly constructed PromotionInfo holds.
    /// </summary>
    static void Write(ProtoMessage.PromotionInfo o, ProtoWriter dest)
    {
        if (o.GetType() != typeof(ProtoMessage.PromotionInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.PromotionInfo), o.GetType());
        List<ProtoMessage.Item> item = o.item;
        if (item != null)
            for (int i = 0, count = item.Count; i < count; ++i)
            {
                ProtoMessage.Item item1 = item[i];
                // Each Item is written as a length-delimited sub-item under the same header 0x0A,
                // one record per list element.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var tok = ProtoWriter.StartSubItem(item1, dest);
                Write(item1, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        // A count of 0 is omitted. A count of 5 costs two bytes: the header (2 << 3) | 0 = 0x10,
        // then the varint 0x05.
        int count2 = (int)o.count;
        if(count2 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(count2, dest);
        }
        long left_time = (long)o.left_time;
        if(left_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(left_time, dest);
        }
        double multiple = (double)o.multiple;
        // multiple is the only fixed-width field here. It is written as the header (4 << 3) | 1 =
        // 0x21 followed by the eight little-endian bytes of the double. Negative zero compares
        // equal to 0D, so it is skipped as well.
        if(multiple != 0D)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(multiple, dest);
        }
        string condition = o.condition;
        // Null and empty strings are treated alike and omitted, so a reader cannot tell them
        // apart; the same rule holds for pic_url, position and next_action below.
        if (condition != null && condition != "")
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(condition, dest);
        }
        string pic_url = o.pic_url;
        if (pic_url != null && pic_url != "")
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(pic_url, dest);
        }
        string position = o.position;
        if (position != null && position != "")
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(position, dest);
        }
        int eject_times = (int)o.eject_times;
        if(eject_times != 0)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(eject_times, dest);
        }
        string next_action = o.next_action;
        if (next_action != null && next_action != "")
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(next_action, dest);
        }
        // begin_time and end_time use 64-bit varints; field 10's header is (10 << 3) | 0 = 0x50,
        // and field 11's is 0x58.
        long begin_time = (long)o.begin_time;
        if(begin_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
            ProtoWriter.WriteInt64(begin_time, dest);
        }
        long end_time = (long)o.end_time;
        if(end_time != 0L)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt64(end_time, dest);
        }
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// Mirrors the PromotionInfo writer field by field, reading multiple with ReadDouble to match
    /// its Fixed64 encoding. Each scalar case overwrites its property, so if a field number repeats
    /// in the input, the last value wins.
    /// </summary>
    static ProtoMessage.PromotionInfo Read(ProtoMessage.PromotionInfo l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    List<ProtoMessage.Item> item = l.item;
                    if (item == null) item = new List<ProtoMessage.Item>();
                    var __tag_item = source.FieldNumber;
                    // Each field-1 record yields a fresh Item decoded from null inside its own
                    // sub-item bracket, and consecutive records are taken in one do-while.
                    do { var tmp15 = item; var tok15 = ProtoReader.StartSubItem(source); var tmp16 = Read((ProtoMessage.Item) null, source); ProtoReader.EndSubItem(tok15, source); tmp15.Add(tmp16);} while (source.TryReadFieldHeader(__tag_item));
                    continue;
                case 2:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int count = default(int);
                    count = (int)source.ReadInt32();
                    l.count = count;
                    continue;
                case 3:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    long left_time = default(long);
                    left_time = (long)source.ReadInt64();
                    l.left_time = left_time;
                    continue;
                case 4:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    double multiple = default(double);
                    multiple = (double)source.ReadDouble();
                    l.multiple = multiple;
                    continue;
                case 5:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    string condition;
                    // The result is assigned only when it is non-null. An empty string on the wire
                    // is non-null, so it is stored as an empty string.
                    condition = (string)source.ReadString();
                    if (condition != null) l.condition = condition;
                    continue;
                case 6:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    string pic_url;
                    pic_url = (string)source.ReadString();
                    if (pic_url != null) l.pic_url = pic_url;
                    continue;
                case 7:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    string position;
                    position = (string)source.ReadString();
                    if (position != null) l.position = position;
                    continue;
                case 8:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int eject_times = default(int);
                    eject_times = (int)source.ReadInt32();
                    l.eject_times = eject_times;
                    continue;
                case 9:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    string next_action;
                    next_action = (string)source.ReadString();
                    if (next_action != null) l.next_action = next_action;
                    continue;
                case 10:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    long begin_time = default(long);
                    begin_time = (long)source.ReadInt64();
                    l.begin_time = begin_time;
                    continue;
                case 11:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    long end_time = default(long);
                    end_time = (long)source.ReadInt64();
                    l.end_time = end_time;
                    continue;
                // Any field number outside 1 to 11, such as 12, is kept as extension data on the
                // instance rather than being dropped.
                default:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        if (l == null) { var tmp = new ProtoMessage.PromotionInfo(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// Encodes the single type field. A type of 0 produces an empty message, which Read turns back
    /// into a new instance with type left at its constructed value.
    /// </summary>
    static void Write(ProtoMessage.PromotionInfoReq o, ProtoWriter dest)
    {
        if (o.GetType() != typeof(ProtoMessage.PromotionInfoReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.PromotionInfoReq), o.GetType());
        int type = (int)o.type;
        if(type != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // WriteInt32 writes a negative type as a ten-byte varint, following the protocol
            // buffer int32 encoding.
            ProtoWriter.WriteInt32(type, dest);
        }
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// Field 1 sets type, and the last occurrence wins. Everything else becomes extension data, and
    /// an empty input still yields a new instance.
    /// </summary>
    static ProtoMessage.PromotionInfoReq Read(ProtoMessage.PromotionInfoReq l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfoReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int type = default(int);
                    type = (int)source.ReadInt32();
                    l.type = type;
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfoReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        if (l == null) { var tmp = new ProtoMessage.PromotionInfoReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// Writes every PromotionInfo as a field-1 sub-item before the field-2 type, so the list comes
    /// first on the wire. Read accepts the two fields in any order because it dispatches per
    /// header.
    /// </summary>
    static void Write(ProtoMessage.PromotionInfoResp o, ProtoWriter dest)
    {
        if (o.GetType() != typeof(ProtoMessage.PromotionInfoResp)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.PromotionInfoResp), o.GetType());
        List<ProtoMessage.PromotionInfo> promotionInfos = o.promotionInfos;
        if (promotionInfos != null)
            for (int i = 0, count = promotionInfos.Count; i < count; ++i)
            {
                ProtoMessage.PromotionInfo promotionInfo = promotionInfos[i];
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                var tok = ProtoWriter.StartSubItem(promotionInfo, dest);
                Write(promotionInfo, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        int type = (int)o.type;
        if(type != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(type, dest);
        }
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// The list entries and the type may arrive interleaved. Each run of consecutive field-1
    /// records is read in its own do-while, and type takes the last field-2 value seen.
    /// </summary>
    static ProtoMessage.PromotionInfoResp Read(ProtoMessage.PromotionInfoResp l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    List<ProtoMessage.PromotionInfo> promotionInfos = l.promotionInfos;
                    if (promotionInfos == null) promotionInfos = new List<ProtoMessage.PromotionInfo>();
                    var __tag_promotionInfos = source.FieldNumber;
                    // Each element is decoded from null between its own StartSubItem and
                    // EndSubItem, so one malformed element's length bounds its nested Read.
                    do { var tmp15 = promotionInfos; var tok15 = ProtoReader.StartSubItem(source); var tmp16 = Read((ProtoMessage.PromotionInfo) null, source); ProtoReader.EndSubItem(tok15, source); tmp15.Add(tmp16);} while (source.TryReadFieldHeader(__tag_promotionInfos));
                    continue;
                case 2:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int type = default(int);
                    type = (int)source.ReadInt32();
                    l.type = type;
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.PromotionInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        if (l == null) { var tmp = new ProtoMessage.PromotionInfoResp(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// collcted_positions is written unpacked: every element, zero included, gets its own header.
    /// For example, [0, 5] becomes 0x08 0x00 0x08 0x05. The scalar fields after it keep the
    /// skip-on-default rule.
    /// </summary>
    static void Write(ProtoMessage.Puzzle o, ProtoWriter dest)
    {
        if (o.GetType() != typeof(ProtoMessage.Puzzle)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.Puzzle), o.GetType());
        List<int> collcted_positions = o.collcted_positions;
        if (collcted_positions != null)
            for (int i = 0, count = collcted_positions.Count; i < count; ++i)
            {
                int collcted_positions1 = collcted_positions[i];
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(collcted_positions1, dest);
            }
        bool is_collected = (bool)o.is_collected;
        // is_collected is written only when true, as the header 0x10 followed by the varint 1.
        if(is_collected != false)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(is_collected, dest);
        }
        int reward = (int)o.reward;
        if(reward != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(reward, dest);
        }
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// Reads collcted_positions, is_collected and reward as fields 1 to 3. The list field accepts
    /// both encodings of a repeated integer, so input from a writer that packs repeated scalars
    /// also decodes.
    /// </summary>
    static ProtoMessage.Puzzle Read(ProtoMessage.Puzzle l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.Puzzle(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    List<int> collcted_positions = l.collcted_positions;
                    if (collcted_positions == null) collcted_positions = new List<int>();
                    // Wire type Variant means unpacked entries, each with its own header. Wire
                    // type String means one packed block: for example, 0x0A 0x02 0x03 0x07 gives
                    // the positions 3 and 7.
                    if(source.WireType != WireType.String)
                        {var __tag_collcted_positions = source.FieldNumber; do { int tmp = source.ReadInt32(); collcted_positions.Add(tmp); } while (source.TryReadFieldHeader(__tag_collcted_positions));}
                    else
                    {
                        // The packed block is opened as a sub-item so that HasSubValue stops at
                        // its length boundary. EndSubItem then closes it and leaves the reader
                        // after the block.
                        var __pack_collcted_positions = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source)) collcted_positions.Add(source.ReadInt32());
                        ProtoReader.EndSubItem(__pack_collcted_positions, source);
                    }
                    continue;
                case 2:
                    if (l == null) { var tmp = new ProtoMessage.Puzzle(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    bool is_collected = default(bool);
                    // Any nonzero varint read for field 2 is taken by ReadBoolean as a boolean
                    // value; a missing field leaves is_collected at its constructed value.
                    is_collected = (bool)source.ReadBoolean();
                    l.is_collected = is_collected;
                    continue;
                case 3:
                    if (l == null) { var tmp = new ProtoMessage.Puzzle(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int reward = default(int);
                    reward = (int)source.ReadInt32();
                    l.reward = reward;
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.Puzzle(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        if (l == null) { var tmp = new ProtoMessage.Puzzle(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// Encodes inbox_id as field 1 only when it is nonzero, so an id of 0 yields an empty message.
    /// </summary>
    static void Write(ProtoMessage.ReadInboxReq o, ProtoWriter dest)
    {
        if (o.GetType() != typeof(ProtoMessage.ReadInboxReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ReadInboxReq), o.GetType());
        int inbox_id = (int)o.inbox_id;
        if(inbox_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(inbox_id, dest);
        }
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// Field 1 sets inbox_id; other fields are kept as extension data; empty input returns a new
    /// instance.
    /// </summary>
    static ProtoMessage.ReadInboxReq Read(ProtoMessage.ReadInboxReq l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.ReadInboxReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int inbox_id = default(int);
                    inbox_id = (int)source.ReadInt32();
                    l.inbox_id = inbox_id;
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.ReadInboxReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        if (l == null) { var tmp = new ProtoMessage.ReadInboxReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

    /// <summary>
    /// Writes bet and line, then each test_data entry unpacked under field 3 (header 0x18), then
    /// feature_mode. For test_data [0, 5], the entries cost 0x18 0x00 0x18 0x05; the zero is
    /// included because list elements do not skip defaults.
    /// </summary>
    static void Write(ProtoMessage.SpinReq o, ProtoWriter dest)
    {
        if (o.GetType() != typeof(ProtoMessage.SpinReq)) TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.SpinReq), o.GetType());
        int bet = (int)o.bet;
        if(bet != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(bet, dest);
        }
        int line = (int)o.line;
        if(line != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(line, dest);
        }
        List<int> test_data = o.test_data;
        if (test_data != null)
            for (int i = 0, count = test_data.Count; i < count; ++i)
            {
                int test_data1 = test_data[i];
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(test_data1, dest);
            }
        int feature_mode = (int)o.feature_mode;
        if(feature_mode != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(feature_mode, dest);
        }
        ProtoWriter.AppendExtensionData(o, dest);
    }
    /// <summary>
    /// Reads bet, line, test_data and feature_mode as fields 1 to 4. Scalar cases overwrite, so the
    /// last value of a repeated field wins.
    /// </summary>
    static ProtoMessage.SpinReq Read(ProtoMessage.SpinReq l, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if (l == null) { var tmp = new ProtoMessage.SpinReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int bet = default(int);
                    bet = (int)source.ReadInt32();
                    l.bet = bet;
                    continue;
                case 2:
                    if (l == null) { var tmp = new ProtoMessage.SpinReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int line = default(int);
                    line = (int)source.ReadInt32();
                    l.line = line;
                    continue;
                case 3:
                    if (l == null) { var tmp = new ProtoMessage.SpinReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    List<int> test_data = l.test_data;
                    if (test_data == null) test_data = new List<int>();
                    // As with the Puzzle positions, test_data accepts both unpacked entries and a
                    // packed block, even though the SpinReq writer always emits unpacked entries.
                    if(source.WireType != WireType.String)
                        {var __tag_test_data = source.FieldNumber; do { int tmp = source.ReadInt32(); test_data.Add(tmp); } while (source.TryReadFieldHeader(__tag_test_data));}
                    else
                    {
                        // Inside the packed block, values are read until HasSubValue reports the
                        // end of the block's length. A block of length 0 adds nothing.
                        var __pack_test_data = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source)) test_data.Add(source.ReadInt32());
                        ProtoReader.EndSubItem(__pack_test_data, source);
                    }
                    continue;
                case 4:
                    if (l == null) { var tmp = new ProtoMessage.SpinReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    int feature_mode = default(int);
                    feature_mode = (int)source.ReadInt32();
                    l.feature_mode = feature_mode;
                    continue;
                default:
                    if (l == null) { var tmp = new ProtoMessage.SpinReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
                    source.AppendExtensionData(l);
                    continue;
            }
        // A SpinReq with no fields on the wire still comes back as a new instance rather than
        // null.
        if (l == null) { var tmp = new ProtoMessage.SpinReq(); ProtoReader.NoteObject(tmp, source); l = tmp; }
        return l;
    }

}
