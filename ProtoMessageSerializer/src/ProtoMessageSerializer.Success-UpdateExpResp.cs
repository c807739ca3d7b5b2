/*
 * Converts eight message classes to and from the protobuf wire format, each through a pair of
 * static overloads: Write takes an object and a ProtoWriter, and Read takes an object or null and
 * a ProtoReader. Every Write first rejects any subclass, then emits the known fields in ascending
 * field-number order, skipping default values, and finally appends stored extension data. Every
 * Read loops over field headers until the current message or sub-item ends. It creates the
 * instance lazily and registers it with the reader, and it keeps unknown fields as extension data
 * so they are written back out. TournamentInfoResp nests Tournament by calling its overloads
 * inside length-prefixed sub-items.
 */
using System;

public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel {

	/// <summary>
	/// Emits Success as at most one field, so a message whose text is null or empty goes out
	/// carrying only its extension data, if any.
	/// </summary>
	private static void Write(ProtoMessage.Success obj, ProtoBuf.ProtoWriter writer) {
		// Comparing Type references catches derived instances, whose extra members this method
		// would silently drop, and routes them to the library's unexpected-subtype error before
		// anything is written.
		if ((object) obj.GetType() != typeof(ProtoMessage.Success)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.Success), obj.GetType());
		}
		{
			string message = obj.message;
			if (message != null) {
				// Null and "" are both treated as defaults and left off the wire, so either one
				// reads back as whatever the receiving object already holds. A value of "ok" is
				// written as header byte 10 ((1 << 3) | 2 for field 1, length-delimited), then
				// length 2, then the two UTF-8 bytes.
				if (message != "") {
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(message, writer);
				}
			}
		}
		// Writes back the unknown fields that Read kept through reader.AppendExtensionData, after
		// the known fields, so data from a newer schema survives a read-then-write round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Merges into obj when the caller passes an existing instance, or builds a new one when obj is
	/// null, and returns whichever instance ends up populated.
	/// </summary>
	private static ProtoMessage.Success Read(ProtoMessage.Success obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the stream or the current sub-item, which ends
		// the loop. Repeated or out-of-order field numbers are handled, and the last value read
		// wins.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					// The object is created only once a field actually arrives, so a
					// caller-supplied instance is reused and never replaced.
					if (obj == null) {
						global::ProtoMessage.Success instance = new global::ProtoMessage.Success();
						// Registering the instance with the reader before any field is stored lets
						// the library's object tracking find it while its fields are still being
						// read.
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						string value = reader.ReadString();
						// A null read is ignored so the previous message value stays, while an
						// empty string read from the wire does replace it.
						if (value != null) {
							obj.message = value;
						}
					}
				}
				break;
				// Field numbers this class does not know still force creation of the instance,
				// because the raw field has to be stored on some object.
				default: {
					if (obj == null) {
						global::ProtoMessage.Success instance = new global::ProtoMessage.Success();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					// Copies the unknown field into obj's extension storage, and the matching
					// Write call emits it again.
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		// A message with no fields at all, such as an empty sub-item, still yields a fresh
		// registered instance rather than null.
		if (obj == null) {
			global::ProtoMessage.Success instance = new global::ProtoMessage.Success();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Writes Tournament as fields 1 to 6 (int64 varints) and field 7 (int32 varint), each omitted
	/// when zero.
	/// </summary>
	private static void Write(ProtoMessage.Tournament obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.Tournament)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.Tournament), obj.GetType());
		}
		{
			long winSum = obj.win_sum;
			// Zero is the default and is never sent, so a receiver cannot tell an explicit 0 from
			// an absent field. As an example, win_sum 300 encodes as header 0x08 followed by
			// varint bytes 0xAC 0x02.
			if (winSum != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(winSum, writer);
			}
		}
		{
			long endTime = obj.end_time;
			if (endTime != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(endTime, writer);
			}
		}
		{
			long jackpot = obj.tournament_jackpot;
			if (jackpot != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(jackpot, writer);
			}
		}
		{
			long firstWin = obj.first_win;
			if (firstWin != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(firstWin, writer);
			}
		}
		{
			long secondWin = obj.second_win;
			if (secondWin != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(secondWin, writer);
			}
		}
		{
			long thirdWin = obj.third_win;
			if (thirdWin != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(thirdWin, writer);
			}
		}
		{
			// Field 7 with varint wire type gives header byte (7 << 3) | 0 = 56, so tournament_id
			// 5 is sent as bytes 56 and 5.
			int tournamentId = obj.tournament_id;
			if (tournamentId != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(tournamentId, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Each case follows the same steps: ensure the instance exists, then read the value with the
	/// width that Write used for that field number.
	/// </summary>
	private static ProtoMessage.Tournament Read(ProtoMessage.Tournament obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						// ReadInt64 decodes the varint written by WriteInt64. A field that never
						// appears keeps its prior or default value.
						long value = reader.ReadInt64();
						obj.win_sum = value;
					}
				}
				break;
				case 2: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						long value = reader.ReadInt64();
						obj.end_time = value;
					}
				}
				break;
				case 3: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						long value = reader.ReadInt64();
						obj.tournament_jackpot = value;
					}
				}
				break;
				case 4: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						long value = reader.ReadInt64();
						obj.first_win = value;
					}
				}
				break;
				case 5: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						long value = reader.ReadInt64();
						obj.second_win = value;
					}
				}
				break;
				case 6: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						long value = reader.ReadInt64();
						obj.third_win = value;
					}
				}
				break;
				case 7: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						// Field 7 is the only 32-bit field here, which matches the WriteInt32 call
						// in the writer above.
						int value = reader.ReadInt32();
						obj.tournament_id = value;
					}
				}
				break;
				// Unknown tags in a Tournament, including one nested inside a TournamentInfoResp,
				// are kept on that element's own extension data.
				default: {
					if (obj == null) {
						global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		// An empty Tournament sub-item still adds a real element to the enclosing list.
		if (obj == null) {
			global::ProtoMessage.Tournament instance = new global::ProtoMessage.Tournament();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Sends the single int32 tournament_id as field 1. An id of 0 produces a body that holds only
	/// extension data.
	/// </summary>
	private static void Write(ProtoMessage.TournamentInfoReq obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.TournamentInfoReq)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.TournamentInfoReq), obj.GetType());
		}
		{
			int tournamentId = obj.tournament_id;
			if (tournamentId != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(tournamentId, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes TournamentInfoReq. If field 1 appears more than once, the last occurrence is the one
	/// kept.
	/// </summary>
	private static ProtoMessage.TournamentInfoReq Read(ProtoMessage.TournamentInfoReq obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.TournamentInfoReq instance = new global::ProtoMessage.TournamentInfoReq();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.tournament_id = value;
					}
				}
				break;
				default: {
					if (obj == null) {
						global::ProtoMessage.TournamentInfoReq instance = new global::ProtoMessage.TournamentInfoReq();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.TournamentInfoReq instance = new global::ProtoMessage.TournamentInfoReq();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Writes the repeated tournament list as one length-delimited field-1 entry per element.
	/// Messages cannot use packed encoding, so every element repeats the header.
	/// </summary>
	private static void Write(ProtoMessage.TournamentInfoResp obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.TournamentInfoResp)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.TournamentInfoResp), obj.GetType());
		}
		{
			System.Collections.Generic.List<ProtoMessage.Tournament> tournaments = obj.tournament;
			// Null and empty lists both write nothing, so the two cases cannot be told apart after
			// decoding.
			if (tournaments != null) {
				System.Collections.Generic.List<ProtoMessage.Tournament> items = tournaments;
				foreach (ProtoMessage.Tournament item in items) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					// StartSubItem reserves room for the length prefix, and EndSubItem fills it in
					// once the nested bytes are known. Each token must be closed in the same order
					// it was opened.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
					// Overload resolution on the Tournament element type sends this call to the
					// Tournament writer, so that writer's field rules apply within each sub-item.
					Write(item, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes TournamentInfoResp, where field 1 holds a sequence of nested Tournament messages.
	/// </summary>
	private static ProtoMessage.TournamentInfoResp Read(ProtoMessage.TournamentInfoResp obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.TournamentInfoResp instance = new global::ProtoMessage.TournamentInfoResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						// When obj already holds a list, decoded elements are appended after its
						// existing entries instead of replacing them.
						System.Collections.Generic.List<ProtoMessage.Tournament> tournaments = obj.tournament;
						if (tournaments == null) {
							tournaments = new System.Collections.Generic.List<ProtoMessage.Tournament>();
						}
						// Saves the current field number so the inner loop can keep consuming
						// adjacent elements of the same repeated field.
						int listFieldNumber = reader.FieldNumber;
						do {
							System.Collections.Generic.List<ProtoMessage.Tournament> target = tournaments;
							// StartSubItem reads the length prefix and limits the reader to that
							// span. This is what lets the nested Read loop see a 0 header exactly
							// at the element's end.
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Passing null forces a new Tournament for each element instead of
							// merging several elements into one object.
							global::ProtoMessage.Tournament item = Read((global::ProtoMessage.Tournament) null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							target.Add(item);
						} while (reader.TryReadFieldHeader(listFieldNumber));
					}
				}
				break;
				default: {
					if (obj == null) {
						global::ProtoMessage.TournamentInfoResp instance = new global::ProtoMessage.TournamentInfoResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.TournamentInfoResp instance = new global::ProtoMessage.TournamentInfoResp();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Writes UpdateChallengeResp as eight fields: ints at 1, 4, 5 and 6, strings at 2 and 3, and
	/// booleans at 7 and 8.
	/// </summary>
	private static void Write(ProtoMessage.UpdateChallengeResp obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.UpdateChallengeResp)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateChallengeResp), obj.GetType());
		}
		{
			int challengeId = obj.challenge_id;
			if (challengeId != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(challengeId, writer);
			}
		}
		{
			string desc = obj.desc;
			if (desc != null) {
				// Both string fields follow the same rule, so an empty desc or condition is left
				// off the wire entirely.
				if (desc != "") {
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(desc, writer);
				}
			}
		}
		{
			string condition = obj.condition;
			if (condition != null) {
				if (condition != "") {
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(condition, writer);
				}
			}
		}
		{
			int goalCount = obj.goal_count;
			if (goalCount != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(goalCount, writer);
			}
		}
		{
			int reward1 = obj.reward1;
			if (reward1 != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(reward1, writer);
			}
		}
		{
			int reward2 = obj.reward2;
			if (reward2 != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(reward2, writer);
			}
		}
		{
			bool isFinish = obj.is_finish;
			// A bool is written only when true, as header 56 followed by byte 1. False produces no
			// bytes, and the reader's default or prior value stands.
			if (isFinish) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isFinish, writer);
			}
		}
		{
			bool isReward = obj.is_reward;
			if (isReward) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isReward, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes UpdateChallengeResp. Each field number maps to the same member and width that the
	/// writer uses for it.
	/// </summary>
	private static ProtoMessage.UpdateChallengeResp Read(ProtoMessage.UpdateChallengeResp obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.challenge_id = value;
					}
				}
				break;
				case 2: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						// A null string result leaves the existing desc in place. Otherwise the
						// decoded text overwrites it.
						string value = reader.ReadString();
						if (value != null) {
							obj.desc = value;
						}
					}
				}
				break;
				case 3: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						string value = reader.ReadString();
						if (value != null) {
							obj.condition = value;
						}
					}
				}
				break;
				case 4: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.goal_count = value;
					}
				}
				break;
				case 5: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.reward1 = value;
					}
				}
				break;
				case 6: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.reward2 = value;
					}
				}
				break;
				case 7: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						// ReadBoolean takes the varint written by WriteBoolean. Since false is
						// never sent, this case only ever sees true from the matching writer.
						bool value = reader.ReadBoolean();
						obj.is_finish = value;
					}
				}
				break;
				case 8: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						bool value = reader.ReadBoolean();
						obj.is_reward = value;
					}
				}
				break;
				default: {
					if (obj == null) {
						global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.UpdateChallengeResp instance = new global::ProtoMessage.UpdateChallengeResp();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Writes UpdateChipsResp as the command string (field 1) and two int64 chip amounts (fields 2
	/// and 3).
	/// </summary>
	private static void Write(ProtoMessage.UpdateChipsResp obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.UpdateChipsResp)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateChipsResp), obj.GetType());
		}
		{
			string command = obj.command;
			if (command != null) {
				if (command != "") {
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(command, writer);
				}
			}
		}
		{
			long changeChips = obj.changeChips;
			// changeChips is written as a plain two's-complement varint, not zigzag, so a negative
			// change such as -1 takes ten bytes on the wire.
			if (changeChips != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(changeChips, writer);
			}
		}
		{
			long finalChips = obj.finalChips;
			if (finalChips != 0L) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt64(finalChips, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes UpdateChipsResp. The command string keeps its prior value if a null string comes
	/// back.
	/// </summary>
	private static ProtoMessage.UpdateChipsResp Read(ProtoMessage.UpdateChipsResp obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.UpdateChipsResp instance = new global::ProtoMessage.UpdateChipsResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						string value = reader.ReadString();
						if (value != null) {
							obj.command = value;
						}
					}
				}
				break;
				case 2: {
					if (obj == null) {
						global::ProtoMessage.UpdateChipsResp instance = new global::ProtoMessage.UpdateChipsResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						// The 64-bit read matches the WriteInt64 on the sending side, so chip
						// amounts beyond the int range keep their full value.
						long value = reader.ReadInt64();
						obj.changeChips = value;
					}
				}
				break;
				case 3: {
					if (obj == null) {
						global::ProtoMessage.UpdateChipsResp instance = new global::ProtoMessage.UpdateChipsResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						long value = reader.ReadInt64();
						obj.finalChips = value;
					}
				}
				break;
				default: {
					if (obj == null) {
						global::ProtoMessage.UpdateChipsResp instance = new global::ProtoMessage.UpdateChipsResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.UpdateChipsResp instance = new global::ProtoMessage.UpdateChipsResp();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// UpdateChristmasChallengeResp uses the same field numbers, wire types and default-skipping
	/// rules as UpdateChallengeResp, so the two produce identical bytes for equal member values.
	/// </summary>
	private static void Write(ProtoMessage.UpdateChristmasChallengeResp obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.UpdateChristmasChallengeResp)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateChristmasChallengeResp), obj.GetType());
		}
		{
			int challengeId = obj.challenge_id;
			if (challengeId != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(challengeId, writer);
			}
		}
		{
			string desc = obj.desc;
			if (desc != null) {
				if (desc != "") {
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(desc, writer);
				}
			}
		}
		{
			string condition = obj.condition;
			if (condition != null) {
				if (condition != "") {
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString(condition, writer);
				}
			}
		}
		{
			int goalCount = obj.goal_count;
			// goal_count 0 is omitted. Field 4 with varint wire type gives header 32, so a goal of
			// 10 is sent as bytes 32 and 10.
			if (goalCount != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(goalCount, writer);
			}
		}
		{
			int reward1 = obj.reward1;
			if (reward1 != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(reward1, writer);
			}
		}
		{
			int reward2 = obj.reward2;
			if (reward2 != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(reward2, writer);
			}
		}
		{
			bool isFinish = obj.is_finish;
			if (isFinish) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isFinish, writer);
			}
		}
		{
			bool isReward = obj.is_reward;
			if (isReward) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isReward, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes UpdateChristmasChallengeResp using the same per-field steps as the
	/// UpdateChallengeResp reader.
	/// </summary>
	private static ProtoMessage.UpdateChristmasChallengeResp Read(ProtoMessage.UpdateChristmasChallengeResp obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.challenge_id = value;
					}
				}
				break;
				case 2: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						string value = reader.ReadString();
						if (value != null) {
							obj.desc = value;
						}
					}
				}
				break;
				case 3: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						string value = reader.ReadString();
						if (value != null) {
							obj.condition = value;
						}
					}
				}
				break;
				case 4: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.goal_count = value;
					}
				}
				break;
				case 5: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.reward1 = value;
					}
				}
				break;
				case 6: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.reward2 = value;
					}
				}
				break;
				case 7: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						bool value = reader.ReadBoolean();
						obj.is_finish = value;
					}
				}
				break;
				case 8: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						bool value = reader.ReadBoolean();
						obj.is_reward = value;
					}
				}
				break;
				default: {
					if (obj == null) {
						global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					// Unknown fields are retained on this instance so its writer can emit them
					// again.
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.UpdateChristmasChallengeResp instance = new global::ProtoMessage.UpdateChristmasChallengeResp();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

	/// <summary>
	/// Writes UpdateExpResp as the isupgrade flag (field 1) followed by exp, needexp and gamelevel
	/// as int32 varints (fields 2 to 4).
	/// </summary>
	private static void Write(ProtoMessage.UpdateExpResp obj, ProtoBuf.ProtoWriter writer) {
		if ((object) obj.GetType() != typeof(ProtoMessage.UpdateExpResp)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UpdateExpResp), obj.GetType());
		}
		{
			bool isUpgrade = obj.isupgrade;
			// isupgrade goes out only when true, so a false flag costs no bytes.
			if (isUpgrade) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteBoolean(isUpgrade, writer);
			}
		}
		{
			int exp = obj.exp;
			if (exp != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
			}
		}
		{
			int needExp = obj.needexp;
			// needexp 0 is dropped like the other ints. A value of 1500, for example, is sent as
			// header 24 followed by varint bytes 0xDC 0x0B.
			if (needExp != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(needExp, writer);
			}
		}
		{
			int gameLevel = obj.gamelevel;
			if (gameLevel != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(gameLevel, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes UpdateExpResp. Fields missing from the stream keep whatever the passed-in object
	/// held, or their defaults on a new instance.
	/// </summary>
	private static ProtoMessage.UpdateExpResp Read(ProtoMessage.UpdateExpResp obj, ProtoBuf.ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
			switch (fieldNumber) {
				case 1: {
					if (obj == null) {
						global::ProtoMessage.UpdateExpResp instance = new global::ProtoMessage.UpdateExpResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						bool value = reader.ReadBoolean();
						obj.isupgrade = value;
					}
				}
				break;
				case 2: {
					if (obj == null) {
						global::ProtoMessage.UpdateExpResp instance = new global::ProtoMessage.UpdateExpResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.exp = value;
					}
				}
				break;
				case 3: {
					if (obj == null) {
						global::ProtoMessage.UpdateExpResp instance = new global::ProtoMessage.UpdateExpResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.needexp = value;
					}
				}
				break;
				case 4: {
					if (obj == null) {
						global::ProtoMessage.UpdateExpResp instance = new global::ProtoMessage.UpdateExpResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}{
						int value = reader.ReadInt32();
						obj.gamelevel = value;
					}
				}
				break;
				default: {
					if (obj == null) {
						global::ProtoMessage.UpdateExpResp instance = new global::ProtoMessage.UpdateExpResp();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
						obj = instance;
					}
					reader.AppendExtensionData(obj);
				}
				break;
			}
		}
		// A completely empty UpdateExpResp body still returns a registered instance with all
		// defaults.
		if (obj == null) {
			global::ProtoMessage.UpdateExpResp instance = new global::ProtoMessage.UpdateExpResp();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
			obj = instance;
		}
		return obj;
	}

}
