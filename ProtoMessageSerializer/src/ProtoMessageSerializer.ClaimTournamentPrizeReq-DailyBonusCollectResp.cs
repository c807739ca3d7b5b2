public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Fills a ClaimTournamentPrizeReq from the reader, or creates one when a is null. Each Read
    /// overload here follows the same pattern: consume field headers until the current message or
    /// sub-item ends, dispatch on the field number, and keep any field it does not know instead of
    /// dropping it.
    /// </summary>
    private static ProtoMessage.ClaimTournamentPrizeReq Read(ProtoMessage.ClaimTournamentPrizeReq a, ProtoBuf.ProtoReader b)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Fields are handled in whatever order they arrive, not in field-number
        // order.
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                // The instance is created lazily, on the first field, and registered with
                // NoteObject right away. The reader's object tracking then sees it before any
                // nested data is read.
                if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                // If field 1 appears more than once, each occurrence overwrites the last, so the
                // final value in the stream wins.
                a.tournament_id = b.ReadInt32();
                break;
            default:
                // Unknown field numbers are copied into the object's extension data, which needs
                // the cast to IExtensible. A matching Write that calls AppendExtensionData can
                // emit them again, so fields from a newer schema survive a read/write round trip.
                if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        // A message with no fields at all (zero bytes) still yields a new, registered instance, so
        // callers never receive null.
        if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Serializes a ClaimTournamentPrizeResp as up to three varint fields, each written only when
    /// it is non-zero, followed by any preserved unknown fields.
    /// </summary>
    private static void Write(ProtoMessage.ClaimTournamentPrizeResp a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is accepted; an instance of a derived class makes
        // ThrowUnexpectedSubtype throw, because this method would silently lose the subclass's
        // members.
        if(a.GetType() != typeof(ProtoMessage.ClaimTournamentPrizeResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimTournamentPrizeResp), a.GetType());

        var value0 = a.rank;
        // Zero values are not written, so a reader cannot tell 0 from absent; both read back as 0.
        // Example: rank=3, reward=0, tournament_id=7 produces header 0x08 (1<<3 | varint), value
        // 0x03, nothing for field 2, then header 0x18 (3<<3 | varint), value 0x07: four bytes in
        // all.
        if((value0 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value0, b); }
        else {}
        var value1 = a.reward;
        // Because reward is a long it is written with WriteInt64, and the reader must use
        // ReadInt64 for field 2 to match.
        if((value1 != default(long))) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt64(value1, b); }
        else {}
        var value2 = a.tournament_id;
        if((value2 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value2, b); }
        else {}
        // Re-emits any unknown fields captured by Read after the known ones, so they keep their
        // bytes even though this code does not understand them.
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Field numbers 1, 2 and 3 must stay paired with rank, reward and tournament_id exactly as in
    /// the Write above. Renumbering one side only would make each side misread the other's data.
    /// </summary>
    private static ProtoMessage.ClaimTournamentPrizeResp Read(ProtoMessage.ClaimTournamentPrizeResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.rank = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                // ReadInt64 matches the WriteInt64 used for field 2; reading it with ReadInt32
                // would not match what Write produced for large values.
                a.reward = b.ReadInt64();
                break;
            case 3:
                if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.tournament_id = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimTournamentPrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes the challenge list as repeated field 1, one length-delimited record per
    /// UserChallenge. Nothing marks the start or end of the list itself.
    /// </summary>
    private static void Write(ProtoMessage.ClaimUserChallengeResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimUserChallengeResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimUserChallengeResp), a.GetType());

        var value0 = a.challenge;
        // A null list and an empty list both produce no bytes for field 1, so the two cases look
        // the same on the wire.
        if (value0 == null) {}
        else
        {
            var value1 = value0;
            foreach(var value2 in value1)
            {
                // Every element gets its own header, 0x0A (1<<3 | length-delimited). Three
                // challenges therefore produce three separate field-1 records.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                // StartSubItem opens a length-prefixed block for the element, and the token it
                // returns must be handed to EndSubItem after the element's fields are written so
                // the block's length can be completed. Calls must pair up in this nested order.
                var token = ProtoBuf.ProtoWriter.StartSubItem(value2, b);
                // Overload resolution on the element's static type picks the UserChallenge Write,
                // which applies its own exact-type check and defaults rules.
                Write(value2, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads a ClaimUserChallengeResp, gathering consecutive field-1 records as UserChallenge
    /// elements.
    /// </summary>
    private static ProtoMessage.ClaimUserChallengeResp Read(ProtoMessage.ClaimUserChallengeResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimUserChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                // Elements are appended to an existing challenge list if there is one; otherwise
                // tmp0 starts as a new list.
                var tmp0 = (a.challenge ?? new System.Collections.Generic.List<ProtoMessage.UserChallenge>());
                {
                    int num;
                    int prev;
                    // Reads one element per pass. StartSubItem limits the reader to that element's
                    // length so the nested Read stops at its end, and EndSubItem moves past it.
                    // Each element is read with a null target, so each record makes a new
                    // UserChallenge. TryReadFieldHeader(prev) consumes the next header only if it
                    // is field 1 again. Any other header is left for the outer loop, which also
                    // picks up field-1 records that arrive later in the stream.
                    prev = num = b.FieldNumber; do { var token = ProtoBuf.ProtoReader.StartSubItem(b); var tmpOut = Read((ProtoMessage.UserChallenge)null, b); ProtoBuf.ProtoReader.EndSubItem(token, b); tmp0.Add(tmpOut); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimUserChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimUserChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Same repeated-sub-message layout as ClaimUserChallengeResp, but for UserChristmasChallenge
    /// elements under field 1.
    /// </summary>
    private static void Write(ProtoMessage.ClaimUserChristmasChallengeResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimUserChristmasChallengeResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimUserChristmasChallengeResp), a.GetType());

        var value0 = a.challenge;
        if (value0 == null) {}
        else
        {
            var value1 = value0;
            // The elements are written in list order, and Read appends them in stream order, so a
            // round trip keeps the order.
            foreach(var value2 in value1)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                var token = ProtoBuf.ProtoWriter.StartSubItem(value2, b);
                Write(value2, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Counterpart of the Write above, using the same StartSubItem and EndSubItem framing for each
    /// UserChristmasChallenge element.
    /// </summary>
    private static ProtoMessage.ClaimUserChristmasChallengeResp Read(ProtoMessage.ClaimUserChristmasChallengeResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimUserChristmasChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                var tmp0 = (a.challenge ?? new System.Collections.Generic.List<ProtoMessage.UserChristmasChallenge>());
                {
                    int num;
                    int prev;
                    // The do/while runs at least once because the outer loop has already consumed
                    // a field-1 header before reaching this case.
                    prev = num = b.FieldNumber; do { var token = ProtoBuf.ProtoReader.StartSubItem(b); var tmpOut = Read((ProtoMessage.UserChristmasChallenge)null, b); ProtoBuf.ProtoReader.EndSubItem(token, b); tmp0.Add(tmpOut); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimUserChristmasChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimUserChristmasChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes the tournament list as repeated length-delimited field 1, one Tournament per record.
    /// </summary>
    private static void Write(ProtoMessage.ClaimUserTournamentResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimUserTournamentResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimUserTournamentResp), a.GetType());

        var value0 = a.tournament;
        if (value0 == null) {}
        else
        {
            var value1 = value0;
            foreach(var value2 in value1)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                var token = ProtoBuf.ProtoWriter.StartSubItem(value2, b);
                Write(value2, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Collects Tournament records from field 1 and sends every other field number to extension
    /// data.
    /// </summary>
    private static ProtoMessage.ClaimUserTournamentResp Read(ProtoMessage.ClaimUserTournamentResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimUserTournamentResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                var tmp0 = (a.tournament ?? new System.Collections.Generic.List<ProtoMessage.Tournament>());
                {
                    int num;
                    int prev;
                    // The nested Read((Tournament)null, b) returns a new instance even for an
                    // empty sub-item, so a zero-length record still adds an element.
                    prev = num = b.FieldNumber; do { var token = ProtoBuf.ProtoReader.StartSubItem(b); var tmpOut = Read((ProtoMessage.Tournament)null, b); ProtoBuf.ProtoReader.EndSubItem(token, b); tmp0.Add(tmpOut); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimUserTournamentResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimUserTournamentResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes winnerChallenge as repeated field 1 of WinnerChallenge sub-messages, each framed by
    /// its own start/end token.
    /// </summary>
    private static void Write(ProtoMessage.ClaimUserWinnerChallengeResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimUserWinnerChallengeResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimUserWinnerChallengeResp), a.GetType());

        var value0 = a.winnerChallenge;
        if (value0 == null) {}
        else
        {
            var value1 = value0;
            foreach(var value2 in value1)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                var token = ProtoBuf.ProtoWriter.StartSubItem(value2, b);
                Write(value2, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads the matching WinnerChallenge records. Its structure is the same as the other
    /// list-holding responses in this class.
    /// </summary>
    private static ProtoMessage.ClaimUserWinnerChallengeResp Read(ProtoMessage.ClaimUserWinnerChallengeResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimUserWinnerChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                var tmp0 = (a.winnerChallenge ?? new System.Collections.Generic.List<ProtoMessage.WinnerChallenge>());
                {
                    int num;
                    int prev;
                    prev = num = b.FieldNumber; do { var token = ProtoBuf.ProtoReader.StartSubItem(b); var tmpOut = Read((ProtoMessage.WinnerChallenge)null, b); ProtoBuf.ProtoReader.EndSubItem(token, b); tmp0.Add(tmpOut); } while (b.TryReadFieldHeader(prev));
                }
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimUserWinnerChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimUserWinnerChallengeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Serializes three scalar fields: type as int32, win as int64 and reward_type as int32, each
    /// skipped when zero.
    /// </summary>
    private static void Write(ProtoMessage.ClaimVideoOtherBonusReq a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimVideoOtherBonusReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimVideoOtherBonusReq), a.GetType());

        var value0 = a.type;
        // WriteInt32 on a varint sign-extends negative values, so a type of -1 takes ten bytes on
        // the wire, while small positive values take one.
        if((value0 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value0, b); }
        else {}
        var value1 = a.win;
        if((value1 != default(long))) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt64(value1, b); }
        else {}
        var value2 = a.reward_type;
        if((value2 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value2, b); }
        else {}
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads the three scalars back by field number. A value missing from the stream keeps whatever
    /// a already held, or its default in a new instance.
    /// </summary>
    private static ProtoMessage.ClaimVideoOtherBonusReq Read(ProtoMessage.ClaimVideoOtherBonusReq a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.type = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.win = b.ReadInt64();
                break;
            case 3:
                if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.reward_type = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes the single int64 other_win as field 1, omitting it when it is 0.
    /// </summary>
    private static void Write(ProtoMessage.ClaimVideoOtherBonusResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimVideoOtherBonusResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimVideoOtherBonusResp), a.GetType());

        var value0 = a.other_win;
        if((value0 != default(long))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt64(value0, b); }
        else {}
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads field 1 as int64. With no fields present, the result is an instance whose other_win is
    /// 0.
    /// </summary>
    private static ProtoMessage.ClaimVideoOtherBonusResp Read(ProtoMessage.ClaimVideoOtherBonusResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.other_win = b.ReadInt64();
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimVideoOtherBonusResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes id as varint field 1. An id of 0 writes no field bytes, leaving only any extension
    /// data.
    /// </summary>
    private static void Write(ProtoMessage.ClaimWinnerChallengePrizeReq a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimWinnerChallengePrizeReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimWinnerChallengePrizeReq), a.GetType());

        var value0 = a.id;
        if((value0 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value0, b); }
        else {}
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads id from field 1 into a new or supplied ClaimWinnerChallengePrizeReq.
    /// </summary>
    private static ProtoMessage.ClaimWinnerChallengePrizeReq Read(ProtoMessage.ClaimWinnerChallengePrizeReq a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.id = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes id (int32, field 1) and reward (int64, field 2), skipping zeros, then any preserved
    /// unknown fields.
    /// </summary>
    private static void Write(ProtoMessage.ClaimWinnerChallengePrizeResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.ClaimWinnerChallengePrizeResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.ClaimWinnerChallengePrizeResp), a.GetType());

        var value0 = a.id;
        if((value0 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value0, b); }
        else {}
        var value1 = a.reward;
        if((value1 != default(long))) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt64(value1, b); }
        else {}
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads id and reward. Because Write skips zeros, either one missing from the stream just
    /// means it was 0.
    /// </summary>
    private static ProtoMessage.ClaimWinnerChallengePrizeResp Read(ProtoMessage.ClaimWinnerChallengePrizeResp a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.id = b.ReadInt32();
                break;
            case 2:
                if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.reward = b.ReadInt64();
                break;
            default:
                if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.ClaimWinnerChallengePrizeResp(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes word as string field 1 and count as varint field 2.
    /// </summary>
    private static void Write(ProtoMessage.CollectedWord a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.CollectedWord)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.CollectedWord), a.GetType());

        var value0 = a.word;
        // Both null and "" are skipped, so an empty word cannot be told apart from a missing one
        // after a round trip.
        if (value0 == null) {}
        else if(value0 != "")
        {
            // Header 0x0A (1<<3 | length-delimited). WriteString then writes the length followed
            // by the string's UTF-8 bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(value0, b);
        }
        else {}
        var value1 = a.count;
        if((value1 != default(int))) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt32(value1, b); }
        else {}
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static ProtoMessage.CollectedWord Read(ProtoMessage.CollectedWord a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.CollectedWord(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                // The result is checked for null before it is assigned, so a.word is never
                // overwritten with null here. An empty string on the wire is assigned as "".
                var tmp0 = b.ReadString();
                if (tmp0 != null) a.word = tmp0;
                break;
            case 2:
                if(a == null) { a = new ProtoMessage.CollectedWord(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                // count is read as a plain int32 varint, matching WriteInt32 on the write side.
                a.count = b.ReadInt32();
                break;
            default:
                if(a == null) { a = new ProtoMessage.CollectedWord(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.CollectedWord(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes the single boolean is_watch_video; false is the default and is omitted.
    /// </summary>
    private static void Write(ProtoMessage.DailyBonusCollectReq a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.DailyBonusCollectReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DailyBonusCollectReq), a.GetType());

        var value0 = a.is_watch_video;
        // A true value is encoded as header 0x08 followed by the varint 1, two bytes in total.
        if((value0 != default(bool))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteBoolean(value0, b); }
        else {}
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads is_watch_video. A message without field 1 leaves it false on a new instance.
    /// </summary>
    private static ProtoMessage.DailyBonusCollectReq Read(ProtoMessage.DailyBonusCollectReq a, ProtoBuf.ProtoReader b)
    {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) switch (field)
        {
            case 1:
                if(a == null) { a = new ProtoMessage.DailyBonusCollectReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                a.is_watch_video = b.ReadBoolean();
                break;
            default:
                if(a == null) { a = new ProtoMessage.DailyBonusCollectReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
                b.AppendExtensionData((ProtoBuf.IExtensible)a);
                break;
        }

        if(a == null) { a = new ProtoMessage.DailyBonusCollectReq(); ProtoBuf.ProtoReader.NoteObject(a, b); }
        return a;
    }
    /// <summary>
    /// Writes left_time as an int64 varint in field 1 and mul as a double in field 2, each only
    /// when it differs from zero.
    /// </summary>
    private static void Write(ProtoMessage.DailyBonusCollectResp a, ProtoBuf.ProtoWriter b)
    {
        if(a.GetType() != typeof(ProtoMessage.DailyBonusCollectResp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.DailyBonusCollectResp), a.GetType());

        var value0 = a.left_time;
        if((value0 != default(long))) { ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b); ProtoBuf.ProtoWriter.WriteInt64(value0, b); }
        else {}
        var value1 = a.mul;
        // Doubles use the Fixed64 wire type: header 0x11 (2<<3 | 1), then eight bytes. Because
        // -0.0 == 0.0 is true in C#, negative zero is skipped. NaN compares unequal to 0, so it is
        // written.
        if((value1 != default(double))) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed64, b); ProtoBuf.ProtoWriter.WriteDouble(value1, b); }
        else {}
        // The unknown fields come last, after field 2, the same trailing position used by every
        // Write in this class.
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
}
