/*
 * Reads and writes a handful of protobuf message types field by field on one partial serializer
 * class built on TypeModel, with ProtoReader and ProtoWriter moving the bytes. Each Write overload
 * first insists on the exact message type, then emits fields in ascending number order, skipping
 * any field that holds its default, and ends by replaying stored unknown fields. Each Read
 * overload loops over field headers until the reader reports the end of the message, and assigns
 * known fields onto an instance that it creates lazily. Unknown fields are kept as extension data,
 * so a read-then-write pass carries them through. ItemsResp nests Item messages, so its reader and
 * writer call the Item overloads inside sub-item tokens.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoMessage;

public sealed partial class ProtoMessageSerializer : TypeModel
{
    /// <summary>
    /// Decodes a GetUserProfileResp by merging fields onto the instance passed in, or onto a new
    /// one if that is null, and returns that instance. Fields missing from the stream keep whatever
    /// value the instance already had. A field seen twice is overwritten, so the last occurrence
    /// wins.
    /// </summary>
    private static ProtoMessage.GetUserProfileResp Read(ProtoMessage.GetUserProfileResp message, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns the next field number, or zero once the current message or
        // sub-item is exhausted, which ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            long longValue;
            // Each field check either handles its own number and continues the loop, or falls
            // through to the next check, so anything unmatched reaches the extension-data branch
            // at the bottom.
            if (field != 1)
            {
            }
            else
            {
                // The instance is created only once there is something to store in it. Each branch
                // repeats this check because any field may be the first one in the stream.
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    // The new instance is registered with the reader right away, before any of its
                    // fields are filled, so the reader's object tracking knows about it.
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 1 is a varint read as a 64-bit signed integer; a value of 300 arrives as
                // the bytes AC 02.
                longValue = reader.ReadInt64();
                message.greatest_win = longValue;
                continue;
            }
            string stringValue;
            if (field != 2)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                // A null string leaves the existing value untouched, so only a real string,
                // including an empty one, replaces favorite_game.
                if (stringValue != null)
                {
                    message.favorite_game = stringValue;
                }
                continue;
            }
            int intValue;
            if (field != 3)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 3 is read as a 32-bit integer from a varint and stored directly into
                // spin_times.
                intValue = reader.ReadInt32();
                message.spin_times = intValue;
                continue;
            }
            if (field != 4)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // start_date is kept as raw text exactly as it was sent; no date parsing happens
                // here.
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.start_date = stringValue;
                }
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                longValue = reader.ReadInt64();
                message.greatest_chips = longValue;
                continue;
            }
            if (field != 6)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.pay_times = intValue;
                continue;
            }
            double doubleValue;
            if (field != 7)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 7 is a double, which on the wire is a fixed 8-byte value (wire type 1), so
                // its header byte is (7 << 3) | 1 = 57.
                doubleValue = reader.ReadDouble();
                message.pay_total = doubleValue;
                continue;
            }
            if (field != 8)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 8 is a bool carried as a varint; is_del_adv takes whatever ReadBoolean
                // yields.
                bool boolValue = reader.ReadBoolean();
                message.is_del_adv = boolValue;
                continue;
            }
            if (field != 9)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // max_pay is read the same way as pay_total, as a fixed 8-byte double.
                doubleValue = reader.ReadDouble();
                message.max_pay = doubleValue;
                continue;
            }
            // Reached for any field number outside 1 to 9. The instance still has to exist so that
            // the unknown field has somewhere to be stored.
            if (message == null)
            {
                ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            // Consumes the unknown field and keeps its bytes in the message's extension data, so a
            // later Write can emit it again.
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        // An empty stream never enters the loop. This guarantees a non-null result even when the
        // caller passed null and no field arrived.
        if (message == null)
        {
            ProtoMessage.GetUserProfileResp created = new ProtoMessage.GetUserProfileResp();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }

    /// <summary>
    /// Encodes a HighestSingleWin as fields 1 to 5, followed by any stored extension data. Each
    /// field is written only when it differs from its default, so an all-default instance produces
    /// no bytes of its own.
    /// </summary>
    private static void Write(ProtoMessage.HighestSingleWin message, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; an instance of a derived class throws, because these
        // hand-written field lists do not cover subclass members.
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.HighestSingleWin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.HighestSingleWin), ((object)message).GetType());
        }
        string user_name = message.user_name;
        // Null and empty strings are both skipped, so the reader sees them as absent. A non-empty
        // user_name gets the header byte (1 << 3) | 2 = 10, then a length prefix and the UTF-8
        // bytes.
        if (user_name == null)
        {
        }
        else if (!(user_name == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(user_name, writer);
        }
        else
        {
        }
        long win = message.win;
        // A zero win is omitted entirely; win = 300 is written as header 0x10 (field 2, varint)
        // followed by AC 02.
        if (win != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt64(win, writer);
        }
        else
        {
        }
        int machine = message.machine;
        // machine is written as a varint only when it is non-zero, under field 3.
        if (machine != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(machine, writer);
        }
        else
        {
        }
        string avatar = message.avatar;
        if (avatar == null)
        {
        }
        else if (!(avatar == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(avatar, writer);
        }
        else
        {
        }
        long user_id = message.user_id;
        // user_id follows the same rule as win: a non-zero value goes out as a varint under field
        // 5.
        if (user_id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt64(user_id, writer);
        }
        else
        {
        }
        // Unknown fields captured by a previous Read are appended after the known ones, so they
        // survive a round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
    /// <summary>
    /// Mirror of the HighestSingleWin writer: it merges fields 1 to 5 onto the given or lazily
    /// created instance, keeps unknown fields as extension data and never returns null.
    /// </summary>
    private static ProtoMessage.HighestSingleWin Read(ProtoMessage.HighestSingleWin message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            string stringValue;
            if (field != 1)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                // As with the other string fields, a null read leaves user_name as it was.
                if (stringValue != null)
                {
                    message.user_name = stringValue;
                }
                continue;
            }
            long longValue;
            if (field != 2)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                longValue = reader.ReadInt64();
                message.win = longValue;
                continue;
            }
            if (field != 3)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // machine is declared locally because only this branch reads a 32-bit integer.
                int intValue = reader.ReadInt32();
                message.machine = intValue;
                continue;
            }
            if (field != 4)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.avatar = stringValue;
                }
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                longValue = reader.ReadInt64();
                message.user_id = longValue;
                continue;
            }
            // Any field number other than 1 to 5 lands here and is preserved rather than dropped.
            if (message == null)
            {
                ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        // Covers an empty message body, which still yields a fresh HighestSingleWin.
        if (message == null)
        {
            ProtoMessage.HighestSingleWin created = new ProtoMessage.HighestSingleWin();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }
    /// <summary>
    /// Encodes HourlyBonusResp, whose only known field is left_time under field number 1.
    /// </summary>
    private static void Write(ProtoMessage.HourlyBonusResp message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.HourlyBonusResp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.HourlyBonusResp), ((object)message).GetType());
        }
        long left_time = message.left_time;
        // A left_time of 0 writes nothing, so an encoded message with no extension data is zero
        // bytes long; a value of 5 becomes 08 05.
        if (left_time != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt64(left_time, writer);
        }
        else
        {
        }
        // Extension data is written even when left_time was skipped, so unknown fields are still
        // emitted.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
    /// <summary>
    /// Reads HourlyBonusResp: field 1 sets left_time, every other field goes to extension data, and
    /// the result is never null.
    /// </summary>
    private static ProtoMessage.HourlyBonusResp Read(ProtoMessage.HourlyBonusResp message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HourlyBonusResp created = new ProtoMessage.HourlyBonusResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Read as a 64-bit varint to match WriteInt64 in the writer above.
                long longValue = reader.ReadInt64();
                message.left_time = longValue;
                continue;
            }
            if (message == null)
            {
                ProtoMessage.HourlyBonusResp created = new ProtoMessage.HourlyBonusResp();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        if (message == null)
        {
            ProtoMessage.HourlyBonusResp created = new ProtoMessage.HourlyBonusResp();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }
    /// <summary>
    /// Encodes HourlyBonusSpinResp with its single index field as varint field 1, omitted when it
    /// is zero.
    /// </summary>
    private static void Write(ProtoMessage.HourlyBonusSpinResp message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.HourlyBonusSpinResp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.HourlyBonusSpinResp), ((object)message).GetType());
        }
        int index = message.index;
        // Because zero is skipped, a reader cannot tell an index of 0 from a missing index; both
        // leave the instance's existing value.
        if (index != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(index, writer);
        }
        else
        {
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
    /// <summary>
    /// Reads HourlyBonusSpinResp with the same lazy-create, merge and extension-data pattern as the
    /// other readers.
    /// </summary>
    private static ProtoMessage.HourlyBonusSpinResp Read(ProtoMessage.HourlyBonusSpinResp message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.HourlyBonusSpinResp created = new ProtoMessage.HourlyBonusSpinResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // index is decoded as a 32-bit integer, the counterpart of WriteInt32 in the
                // writer.
                int intValue = reader.ReadInt32();
                message.index = intValue;
                continue;
            }
            if (message == null)
            {
                ProtoMessage.HourlyBonusSpinResp created = new ProtoMessage.HourlyBonusSpinResp();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        if (message == null)
        {
            ProtoMessage.HourlyBonusSpinResp created = new ProtoMessage.HourlyBonusSpinResp();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }
    /// <summary>
    /// Encodes InboxInfo as fields 1 to 8, in number order, mixing varint integers with
    /// length-delimited strings; every default-valued field is left out.
    /// </summary>
    private static void Write(ProtoMessage.InboxInfo message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.InboxInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.InboxInfo), ((object)message).GetType());
        }
        int inbox_id = message.inbox_id;
        if (inbox_id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(inbox_id, writer);
        }
        else
        {
        }
        int type = message.type;
        // type is a plain integer field here; no enum mapping is applied, so any int value goes
        // out as written.
        if (type != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(type, writer);
        }
        else
        {
        }
        string url = message.url;
        // url, icon, desc and iap_id all share the rule that null and "" are skipped and only
        // non-empty text is written with wire type 2.
        if (url == null)
        {
        }
        else if (!(url == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(url, writer);
        }
        else
        {
        }
        string icon = message.icon;
        if (icon == null)
        {
        }
        else if (!(icon == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(icon, writer);
        }
        else
        {
        }
        string desc = message.desc;
        if (desc == null)
        {
        }
        else if (!(desc == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(desc, writer);
        }
        else
        {
        }
        int reward = message.reward;
        // reward is an int, written as a varint under field 6 when non-zero.
        if (reward != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(reward, writer);
        }
        else
        {
        }
        long left_time = message.left_time;
        // left_time is the one 64-bit field in InboxInfo; field 7 with varint gives the header
        // byte 56.
        if (left_time != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt64(left_time, writer);
        }
        else
        {
        }
        string iap_id = message.iap_id;
        if (iap_id == null)
        {
        }
        else if (!(iap_id == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(iap_id, writer);
        }
        else
        {
        }
        // Unknown fields from an earlier Read are written last, after field 8.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
    /// <summary>
    /// Reads InboxInfo, merging fields 1 to 8 onto the given or lazily created instance. Strings
    /// are applied only when non-null, unknown fields are kept, and a non-null result is
    /// guaranteed.
    /// </summary>
    private static ProtoMessage.InboxInfo Read(ProtoMessage.InboxInfo message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int intValue;
            if (field != 1)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // inbox_id and type both use ReadInt32 and share the intValue local declared just
                // above.
                intValue = reader.ReadInt32();
                message.inbox_id = intValue;
                continue;
            }
            if (field != 2)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.type = intValue;
                continue;
            }
            string stringValue;
            if (field != 3)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.url = stringValue;
                }
                continue;
            }
            if (field != 4)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.icon = stringValue;
                }
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.desc = stringValue;
                }
                continue;
            }
            if (field != 6)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.reward = intValue;
                continue;
            }
            if (field != 7)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 7 is read as 64-bit, unlike the 32-bit integers in fields 1, 2 and 6.
                long longValue = reader.ReadInt64();
                message.left_time = longValue;
                continue;
            }
            if (field != 8)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.iap_id = stringValue;
                }
                continue;
            }
            // Any field number outside 1 to 8 is stored as extension data on the instance.
            if (message == null)
            {
                ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        if (message == null)
        {
            ProtoMessage.InboxInfo created = new ProtoMessage.InboxInfo();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }
    /// <summary>
    /// Encodes Item as fields 1 to 12. Integers go out as varints (wire type 0), doubles as fixed
    /// 8-byte values (wire type 1), strings length-delimited (wire type 2), and the bool only when
    /// true.
    /// </summary>
    private static void Write(ProtoMessage.Item message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.Item))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.Item), ((object)message).GetType());
        }
        int id = message.id;
        // A zero id is omitted; id = 7 becomes 08 07.
        if (id != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        }
        else
        {
        }
        string iap_id = message.iap_id;
        // iap_id and desc are skipped when null or empty, exactly like the string fields in the
        // other writers.
        if (iap_id == null)
        {
        }
        else if (!(iap_id == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(iap_id, writer);
        }
        else
        {
        }
        string desc = message.desc;
        if (desc == null)
        {
        }
        else if (!(desc == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(desc, writer);
        }
        else
        {
        }
        double price = message.price;
        // The double check compares against 0.0, so a price of 0.0 or -0.0 is omitted, while any
        // non-zero value goes out under header (4 << 3) | 1 = 33 followed by 8 bytes.
        if (price != 0.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, (ProtoBuf.WireType)1, writer);
            ProtoBuf.ProtoWriter.WriteDouble(price, writer);
        }
        else
        {
        }
        int amount = message.amount;
        if (amount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(amount, writer);
        }
        else
        {
        }
        double discount = message.discount;
        // discount and promotion use the same fixed 8-byte encoding as price, under fields 6 and
        // 7.
        if (discount != 0.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, (ProtoBuf.WireType)1, writer);
            ProtoBuf.ProtoWriter.WriteDouble(discount, writer);
        }
        else
        {
        }
        double promotion = message.promotion;
        if (promotion != 0.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, (ProtoBuf.WireType)1, writer);
            ProtoBuf.ProtoWriter.WriteDouble(promotion, writer);
        }
        else
        {
        }
        int tag_type = message.tag_type;
        if (tag_type != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(tag_type, writer);
        }
        else
        {
        }
        bool is_enabled = message.is_enabled;
        // Only true is written, as field 9 with value 1; false is the default and leaves no bytes.
        if (is_enabled)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(is_enabled, writer);
        }
        else
        {
        }
        int show_type = message.show_type;
        if (show_type != 0)
        {
            // Field numbers of 10 and above still fit in one header byte: (10 << 3) | 0 = 80.
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(show_type, writer);
        }
        else
        {
        }
        double original_price = message.original_price;
        // original_price is a double like price, under field 11 with header byte 89.
        if (original_price != 0.0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, (ProtoBuf.WireType)1, writer);
            ProtoBuf.ProtoWriter.WriteDouble(original_price, writer);
        }
        else
        {
        }
        int original_amount = message.original_amount;
        // original_amount is the last known field, 12, with varint header byte 96.
        if (original_amount != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(original_amount, writer);
        }
        else
        {
        }
        // Extension data follows field 12, so unknown fields are emitted after all known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
    /// <summary>
    /// Reads Item, merging fields 1 to 12 onto the given or lazily created instance. Read types
    /// match the writer: ReadInt32, ReadDouble, ReadString and ReadBoolean per field, and a
    /// non-null result is guaranteed.
    /// </summary>
    private static ProtoMessage.Item Read(ProtoMessage.Item message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int intValue;
            if (field != 1)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.id = intValue;
                continue;
            }
            string stringValue;
            if (field != 2)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.iap_id = stringValue;
                }
                continue;
            }
            if (field != 3)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.desc = stringValue;
                }
                continue;
            }
            // doubleValue is shared by the price, discount, promotion and original_price branches,
            // each of which reads a fixed 8-byte value.
            double doubleValue;
            if (field != 4)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                doubleValue = reader.ReadDouble();
                message.price = doubleValue;
                continue;
            }
            if (field != 5)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.amount = intValue;
                continue;
            }
            if (field != 6)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                doubleValue = reader.ReadDouble();
                message.discount = doubleValue;
                continue;
            }
            if (field != 7)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                doubleValue = reader.ReadDouble();
                message.promotion = doubleValue;
                continue;
            }
            if (field != 8)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.tag_type = intValue;
                continue;
            }
            if (field != 9)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 9 is decoded as a bool from its varint and overwrites is_enabled.
                bool boolValue = reader.ReadBoolean();
                message.is_enabled = boolValue;
                continue;
            }
            if (field != 10)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.show_type = intValue;
                continue;
            }
            if (field != 11)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                doubleValue = reader.ReadDouble();
                message.original_price = doubleValue;
                continue;
            }
            if (field != 12)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.Item created = new ProtoMessage.Item();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                intValue = reader.ReadInt32();
                message.original_amount = intValue;
                continue;
            }
            // Unmatched field numbers, anything outside 1 to 12, are kept as extension data.
            if (message == null)
            {
                ProtoMessage.Item created = new ProtoMessage.Item();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        if (message == null)
        {
            // An Item read from an empty sub-message, which is zero bytes long, still comes back
            // as a new instance with its default values.
            ProtoMessage.Item created = new ProtoMessage.Item();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }
    /// <summary>
    /// Encodes ItemsResp: each element of items becomes its own field-1 entry holding a nested Item
    /// message, followed by image_path as field 2 and then extension data.
    /// </summary>
    private static void Write(ProtoMessage.ItemsResp message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.ItemsResp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ItemsResp), ((object)message).GetType());
        }
        List<ProtoMessage.Item> items = message.items;
        // A null list writes nothing, and so does an empty list, because the loop body never runs;
        // a reader cannot tell the two apart.
        if (items == null)
        {
        }
        else
        {
            List<ProtoMessage.Item> list = items;
            foreach (ProtoMessage.Item proto in list)
            {
                // Field 1 is written once per element rather than as a single packed block, since
                // nested messages are length-delimited and cannot be packed.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)2, writer);
                // StartSubItem opens a length-prefixed section for the element, so the writer can
                // work out its byte length once the element's fields are written.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)proto, writer);
                // Overload resolution picks the Item writer, which again checks the element's
                // exact type and skips its default fields.
                ProtoMessageSerializer.Write(proto, writer);
                // EndSubItem closes the section opened by the token; the calls must pair in this
                // order or the length prefix and the nesting go wrong.
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // image_path is omitted when null or empty, like the other string fields.
        string image_path = message.image_path;
        if (image_path == null)
        {
        }
        else if (!(image_path == ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)2, writer);
            ProtoBuf.ProtoWriter.WriteString(image_path, writer);
        }
        else
        {
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
    /// <summary>
    /// Reads ItemsResp. Repeated field-1 entries are read in runs of consecutive headers, each
    /// decoded as a nested Item, and image_path comes from field 2.
    /// </summary>
    private static ProtoMessage.ItemsResp Read(ProtoMessage.ItemsResp message, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field != 1)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.ItemsResp created = new ProtoMessage.ItemsResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // The list starts as whatever items the instance already holds, so entries read
                // from the stream are added after any existing ones.
                List<ProtoMessage.Item> list = message.items;
                if (list == null)
                {
                    list = new List<ProtoMessage.Item>();
                }
                // The current field number is remembered so that later headers can be matched
                // against it.
                int fieldNumber = reader.FieldNumber;
                // TryReadFieldHeader consumes the next header only when it has the same field
                // number. Three back-to-back field-1 entries are therefore read in one pass of
                // this loop, while a different number drops back to the outer loop.
                do
                {
                    List<ProtoMessage.Item> lst = list;
                    // Limits the reader to this element's length-prefixed bytes, so the Item
                    // reader sees the end of its sub-message as a zero field header.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // A null argument makes the Item reader build a fresh instance for each
                    // element, rather than merging into a shared one.
                    ProtoMessage.Item val = ProtoMessageSerializer.Read((ProtoMessage.Item)null, reader);
                    // EndSubItem checks that the element was consumed up to its limit and restores
                    // the outer message's reading position.
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Elements are added in wire order, so the list keeps the sender's order.
                    lst.Add(val);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // Any field-1 entries that appear later, after other fields, start a new run in
                // this branch and are added to the list in the same way.
                continue;
            }
            if (field != 2)
            {
            }
            else
            {
                if (message == null)
                {
                    ProtoMessage.ItemsResp created = new ProtoMessage.ItemsResp();
                    ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                    message = created;
                }
                // Field 2 is a plain length-delimited string, applied only when non-null.
                string stringValue = reader.ReadString();
                if (stringValue != null)
                {
                    message.image_path = stringValue;
                }
                continue;
            }
            // Any field number other than 1 or 2 is kept as extension data.
            if (message == null)
            {
                ProtoMessage.ItemsResp created = new ProtoMessage.ItemsResp();
                ProtoBuf.ProtoReader.NoteObject((object)created, reader);
                message = created;
            }
            reader.AppendExtensionData((global::ProtoBuf.IExtensible)message);
        }
        if (message == null)
        {
            ProtoMessage.ItemsResp created = new ProtoMessage.ItemsResp();
            ProtoBuf.ProtoReader.NoteObject((object)created, reader);
            message = created;
        }
        return message;
    }
    /// <summary>
    /// Encodes JackpotConfig as three int fields, unlock_level, bet and mul, numbered 1 to 3. Each
    /// is written as a varint only when non-zero, and stored extension data follows them.
    /// </summary>
    private static void Write(ProtoMessage.JackpotConfig message, ProtoBuf.ProtoWriter writer)
    {
        if ((object)((object)message).GetType() != (object)typeof(ProtoMessage.JackpotConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.JackpotConfig), ((object)message).GetType());
        }
        int unlock_level = message.unlock_level;
        // An unlock_level of 0 is left out; a value of 20 becomes 08 14.
        if (unlock_level != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(unlock_level, writer);
        }
        else
        {
        }
        int bet = message.bet;
        // bet = 1000 would be written as header 0x10 followed by E8 07.
        if (bet != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(bet, writer);
        }
        else
        {
        }
        int mul = message.mul;
        // mul uses field 3 with header byte 0x18, and is likewise skipped when it is zero.
        if (mul != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, (ProtoBuf.WireType)0, writer);
            ProtoBuf.ProtoWriter.WriteInt32(mul, writer);
        }
        else
        {
        }
        // Any unknown fields kept from a previous read of this message are replayed after field 3.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)message, writer);
    }
}
