/*
 * Converts several ProtoMessage types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write and, for most types, a matching Read per
 * message. Write emits fields in ascending field-number order and skips values equal to zero,
 * false, null or empty. It then appends any unknown fields kept from an earlier read. Read loops
 * over field headers until the reader returns zero, creates the target object on the first field
 * (or at the end if there were none) and registers it with NoteObject. Nested and repeated
 * messages are framed with StartSubItem/EndSubItem, and WordPuzzleCollected calls into the Puzzle
 * and CollectedWord overloads.
 */
using ProtoBuf.Meta;
using System;
using System.Runtime.CompilerServices;

public sealed partial class ProtoMessageSerializer : TypeModel
{
	/// <summary>
	/// Serializes a UserChristmasChallenge as up to eight fields. a must not be null, because the
	/// first step calls a.GetType(), which throws NullReferenceException on a null reference.
	/// </summary>
	private static void Write(ProtoMessage.UserChristmasChallenge a, ProtoBuf.ProtoWriter b)
	{
		// Only the exact type is accepted; a derived type makes ThrowUnexpectedSubtype throw
		// instead of being written with this layout.
		if (a.GetType() != typeof(ProtoMessage.UserChristmasChallenge))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UserChristmasChallenge), a.GetType());
		}
		int challenge_id = a.challenge_id;
		// Zero is the default and is not written, so a reader finds no field 1 and keeps its new
		// object's value. For challenge_id = 5 the bytes are 0x08 ((1 << 3) | varint wire type 0)
		// followed by 0x05.
		if (challenge_id != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			// A negative int32 is written as a sign-extended varint, which takes ten bytes on the
			// wire; small positive ids take one or two.
			ProtoBuf.ProtoWriter.WriteInt32(challenge_id, b);
		}
		string desc = a.desc;
		if (desc != null)
		{
			// Null and empty strings both skip field 2, so the two cases cannot be told apart
			// after a round trip. A length-delimited field 2 gets tag byte 0x12 ((2 << 3) | 2),
			// then a length, then the UTF-8 bytes.
			if (desc != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(desc, b);
			}
		}
		string condition = a.condition;
		if (condition != null)
		{
			if (condition != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(condition, b);
			}
		}
		int goal_count = a.goal_count;
		if (goal_count != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(goal_count, b);
		}
		// The member is reward1 but goes out as field 5. Only the field numbers have to stay in
		// step with the Read method below; the member names do not matter on the wire.
		int reward = a.reward1;
		if (reward != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(reward, b);
		}
		int reward2 = a.reward2;
		if (reward2 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(reward2, b);
		}
		bool is_finish = a.is_finish;
		// Only true is written. False is the omitted default, so field 7 is absent whenever
		// is_finish is false, and the same holds for is_reward and field 8.
		if (is_finish)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteBoolean(is_finish, b);
		}
		bool is_reward = a.is_reward;
		if (is_reward)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteBoolean(is_reward, b);
		}
		// Called last, after all known fields. It replays the unknown fields that Read stored
		// through AppendExtensionData in its default case, so unrecognised field numbers survive a
		// read-then-write round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Fills a if one is passed in, otherwise builds a new instance. Fields may arrive in any
	/// order. If a scalar field appears twice, the later value overwrites the earlier one.
	/// </summary>
	private static ProtoMessage.UserChristmasChallenge Read(ProtoMessage.UserChristmasChallenge a, ProtoBuf.ProtoReader b)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop; real field numbers are always positive.
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					// The object is created on the first field seen rather than up front.
					// NoteObject registers it with the reader right after construction, before any
					// member is assigned.
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					int value = b.ReadInt32();
					a.challenge_id = value;
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					string value = b.ReadString();
					// A null from ReadString leaves the existing desc unchanged instead of
					// clearing it. Fields 3 below and every other string case in this file follow
					// the same rule.
					if (value != null)
					{
						a.desc = value;
					}
					break;
				}
				case 3:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					string value = b.ReadString();
					if (value != null)
					{
						a.condition = value;
					}
					break;
				}
				case 4:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					int value = b.ReadInt32();
					a.goal_count = value;
					break;
				}
				case 5:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					int value = b.ReadInt32();
					a.reward1 = value;
					break;
				}
				case 6:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					int value = b.ReadInt32();
					a.reward2 = value;
					break;
				}
				case 7:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					bool value = b.ReadBoolean();
					a.is_finish = value;
					break;
				}
				case 8:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					bool value = b.ReadBoolean();
					a.is_reward = value;
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
						ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
						a = userChristmasChallenge;
					}
					// Unknown field numbers are not dropped: AppendExtensionData copies them into
					// a's extension store, and Write later emits them again.
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		// A message with no fields at all still yields a fresh, registered instance, so a null
		// input never comes back as null.
		if (a == null)
		{
			ProtoMessage.UserChristmasChallenge userChristmasChallenge = new ProtoMessage.UserChristmasChallenge();
			ProtoBuf.ProtoReader.NoteObject(userChristmasChallenge, b);
			a = userChristmasChallenge;
		}
		return a;
	}

	/// <summary>
	/// Writes name, avatar and about as length-delimited fields 1 to 3. Each one is left out when
	/// it is null or empty.
	/// </summary>
	private static void Write(ProtoMessage.UserInfo a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.UserInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UserInfo), a.GetType());
		}
		string name = a.name;
		if (name != null)
		{
			if (name != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(name, b);
			}
		}
		string avatar = a.avatar;
		if (avatar != null)
		{
			if (avatar != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(avatar, b);
			}
		}
		string about = a.about;
		if (about != null)
		{
			if (about != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(about, b);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Uses the same create-on-first-field pattern as the challenge reader. Each of the three
	/// string cases keeps the current value when ReadString yields null.
	/// </summary>
	private static ProtoMessage.UserInfo Read(ProtoMessage.UserInfo a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					if (a == null)
					{
						ProtoMessage.UserInfo userInfo = new ProtoMessage.UserInfo();
						ProtoBuf.ProtoReader.NoteObject(userInfo, b);
						a = userInfo;
					}
					string text = b.ReadString();
					if (text != null)
					{
						a.name = text;
					}
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.UserInfo userInfo = new ProtoMessage.UserInfo();
						ProtoBuf.ProtoReader.NoteObject(userInfo, b);
						a = userInfo;
					}
					string text = b.ReadString();
					if (text != null)
					{
						a.avatar = text;
					}
					break;
				}
				case 3:
				{
					if (a == null)
					{
						ProtoMessage.UserInfo userInfo = new ProtoMessage.UserInfo();
						ProtoBuf.ProtoReader.NoteObject(userInfo, b);
						a = userInfo;
					}
					string text = b.ReadString();
					if (text != null)
					{
						a.about = text;
					}
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.UserInfo userInfo = new ProtoMessage.UserInfo();
						ProtoBuf.ProtoReader.NoteObject(userInfo, b);
						a = userInfo;
					}
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		// Covers an empty UserInfo body: no headers before the end still produces a non-null
		// result.
		if (a == null)
		{
			ProtoMessage.UserInfo userInfo = new ProtoMessage.UserInfo();
			ProtoBuf.ProtoReader.NoteObject(userInfo, b);
			a = userInfo;
		}
		return a;
	}

	/// <summary>
	/// machine_id and rate are varints and comment is length-delimited. For example, machine_id 3,
	/// rate 0 and comment "ok" give 0x08 0x03, then 0x1A 0x02 'o' 'k'; rate is absent because it is
	/// zero.
	/// </summary>
	private static void Write(ProtoMessage.UserRatingReq a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.UserRatingReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.UserRatingReq), a.GetType());
		}
		int machine_id = a.machine_id;
		if (machine_id != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(machine_id, b);
		}
		int rate = a.rate;
		if (rate != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(rate, b);
		}
		string comment = a.comment;
		if (comment != null)
		{
			if (comment != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(comment, b);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Dispatches on field numbers 1 to 3 to match the writer above. Wire order is irrelevant
	/// because each case assigns its own member.
	/// </summary>
	private static ProtoMessage.UserRatingReq Read(ProtoMessage.UserRatingReq a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					if (a == null)
					{
						ProtoMessage.UserRatingReq userRatingReq = new ProtoMessage.UserRatingReq();
						ProtoBuf.ProtoReader.NoteObject(userRatingReq, b);
						a = userRatingReq;
					}
					int value = b.ReadInt32();
					a.machine_id = value;
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.UserRatingReq userRatingReq = new ProtoMessage.UserRatingReq();
						ProtoBuf.ProtoReader.NoteObject(userRatingReq, b);
						a = userRatingReq;
					}
					int value = b.ReadInt32();
					a.rate = value;
					break;
				}
				case 3:
				{
					if (a == null)
					{
						ProtoMessage.UserRatingReq userRatingReq = new ProtoMessage.UserRatingReq();
						ProtoBuf.ProtoReader.NoteObject(userRatingReq, b);
						a = userRatingReq;
					}
					// Field 3 is read as a string whatever the stored text was, and a null result
					// keeps any comment already on a.
					string value = b.ReadString();
					if (value != null)
					{
						a.comment = value;
					}
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.UserRatingReq userRatingReq = new ProtoMessage.UserRatingReq();
						ProtoBuf.ProtoReader.NoteObject(userRatingReq, b);
						a = userRatingReq;
					}
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		if (a == null)
		{
			ProtoMessage.UserRatingReq userRatingReq = new ProtoMessage.UserRatingReq();
			ProtoBuf.ProtoReader.NoteObject(userRatingReq, b);
			a = userRatingReq;
		}
		return a;
	}

	/// <summary>
	/// Each element of jackpot_list, zeros included, is written with its own field 1 header, which
	/// is the unpacked form. A null list and an empty list both write nothing.
	/// </summary>
	private static void Write(ProtoMessage.WickedJackpot a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.WickedJackpot))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.WickedJackpot), a.GetType());
		}
		System.Collections.Generic.List<long> jackpot_list = a.jackpot_list;
		if (jackpot_list != null)
		{
			System.Collections.Generic.List<long>.Enumerator enumerator = jackpot_list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				long current = enumerator.Current;
				// Every element repeats tag 0x08, so a list [7, 0] becomes 0x08 0x07 0x08 0x00.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
				// Values are 64-bit, so amounts above the int32 range keep their full value on the
				// wire.
				ProtoBuf.ProtoWriter.WriteInt64(current, b);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Accepts both encodings of repeated field 1, so input written in packed form is read as well
	/// as this file's own unpacked output.
	/// </summary>
	private static ProtoMessage.WickedJackpot Read(ProtoMessage.WickedJackpot a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			if (field == 1)
			{
				if (a == null)
				{
					ProtoMessage.WickedJackpot wickedJackpot = new ProtoMessage.WickedJackpot();
					ProtoBuf.ProtoReader.NoteObject(wickedJackpot, b);
					a = wickedJackpot;
				}
				System.Collections.Generic.List<long> jackpots;
				// If a has no list yet, a new list is created here to receive the values.
				if ((jackpots = a.jackpot_list) == null)
				{
					jackpots = new System.Collections.Generic.List<long>();
				}
				// A length-delimited wire type means packed encoding: one header, a byte count,
				// then back-to-back varints, read until HasSubValue reports the block is used up.
				if (b.WireType == ProtoBuf.WireType.String)
				{
					// StartSubItem and EndSubItem must pair up; the token restores the outer
					// message's limit once the packed block has been read.
					ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(b);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b))
					{
						jackpots.Add(b.ReadInt64());
					}
					ProtoBuf.ProtoReader.EndSubItem(subItemToken, b);
				}
				else
				{
					// For the unpacked form, the value under the current header is read first.
					// TryReadFieldHeader then takes the following headers only while they repeat
					// this field number, so a run like 0x08 0x07 0x08 0x00 is read in one pass,
					// and any other header is left for the outer loop.
					int fieldNumber = b.FieldNumber;
					do
					{
						jackpots.Add(b.ReadInt64());
					}
					while (b.TryReadFieldHeader(fieldNumber));
				}
			}
			else
			{
				if (a == null)
				{
					ProtoMessage.WickedJackpot wickedJackpot = new ProtoMessage.WickedJackpot();
					ProtoBuf.ProtoReader.NoteObject(wickedJackpot, b);
					a = wickedJackpot;
				}
				// Any field other than 1 goes to extension data so that Write can emit it again.
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			ProtoMessage.WickedJackpot wickedJackpot = new ProtoMessage.WickedJackpot();
			ProtoBuf.ProtoReader.NoteObject(wickedJackpot, b);
			a = wickedJackpot;
		}
		return a;
	}

	/// <summary>
	/// Fields 1 to 3 are int32 varints and field 4, reward, is int64. A reward of 3000000000
	/// exceeds int32 range and is carried intact by WriteInt64.
	/// </summary>
	private static void Write(ProtoMessage.WinnerChallenge a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.WinnerChallenge))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.WinnerChallenge), a.GetType());
		}
		int id = a.id;
		if (id != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(id, b);
		}
		int need_chip = a.need_chip;
		if (need_chip != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(need_chip, b);
		}
		int chip = a.chip;
		if (chip != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(chip, b);
		}
		long reward = a.reward;
		// The long literal 0L makes the default check a 64-bit comparison that matches the field's
		// type.
		if (reward != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt64(reward, b);
		}
		bool is_finish = a.is_finish;
		if (is_finish)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteBoolean(is_finish, b);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads the five WinnerChallenge fields; unknown numbers go to extension data as in the other
	/// readers.
	/// </summary>
	private static ProtoMessage.WinnerChallenge Read(ProtoMessage.WinnerChallenge a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					if (a == null)
					{
						ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
						ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
						a = winnerChallenge;
					}
					int value = b.ReadInt32();
					a.id = value;
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
						ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
						a = winnerChallenge;
					}
					int value = b.ReadInt32();
					a.need_chip = value;
					break;
				}
				case 3:
				{
					if (a == null)
					{
						ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
						ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
						a = winnerChallenge;
					}
					int value = b.ReadInt32();
					a.chip = value;
					break;
				}
				case 4:
				{
					if (a == null)
					{
						ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
						ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
						a = winnerChallenge;
					}
					// Field 4 is read with ReadInt64 to match the 64-bit writer. The writer and
					// reader have to change together, or values outside int32 range will not
					// survive.
					long value = b.ReadInt64();
					a.reward = value;
					break;
				}
				case 5:
				{
					if (a == null)
					{
						ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
						ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
						a = winnerChallenge;
					}
					bool value = b.ReadBoolean();
					a.is_finish = value;
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
						ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
						a = winnerChallenge;
					}
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		if (a == null)
		{
			ProtoMessage.WinnerChallenge winnerChallenge = new ProtoMessage.WinnerChallenge();
			ProtoBuf.ProtoReader.NoteObject(winnerChallenge, b);
			a = winnerChallenge;
		}
		return a;
	}

	/// <summary>
	/// Writes two repeated nested messages, then three int32 bet fields. Each Puzzle or
	/// CollectedWord element gets its own length-delimited field header and is framed by
	/// StartSubItem/EndSubItem, which gives the nested bytes a length prefix the reader can bound.
	/// </summary>
	private static void Write(ProtoMessage.WordPuzzleCollected a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.WordPuzzleCollected))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.WordPuzzleCollected), a.GetType());
		}
		System.Collections.Generic.List<ProtoMessage.Puzzle> puzzles = a.puzzles;
		if (puzzles != null)
		{
			System.Collections.Generic.List<ProtoMessage.Puzzle>.Enumerator enumerator = puzzles.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ProtoMessage.Puzzle current = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
				// The token from StartSubItem must be passed to EndSubItem after the nested Write
				// returns; that call closes the sub-message and settles its length.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, b);
				// Overload resolution on the element's static type selects the Puzzle writer,
				// which applies its own field rules inside this frame.
				Write(current, b);
				ProtoBuf.ProtoWriter.EndSubItem(token, b);
			}
		}
		System.Collections.Generic.List<ProtoMessage.CollectedWord> collected_words = a.collected_words;
		if (collected_words != null)
		{
			System.Collections.Generic.List<ProtoMessage.CollectedWord>.Enumerator enumerator = collected_words.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ProtoMessage.CollectedWord current = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, b);
				// Same framing for each CollectedWord, under field 2 instead of 1.
				Write(current, b);
				ProtoBuf.ProtoWriter.EndSubItem(token, b);
			}
		}
		// The bet values follow the nested lists as fields 3 to 5, and each is omitted when zero.
		int total_bet = a.total_bet;
		if (total_bet != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(total_bet, b);
		}
		int max_bet = a.max_bet;
		if (max_bet != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(max_bet, b);
		}
		int min_bet = a.min_bet;
		if (min_bet != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(min_bet, b);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads the nested lists and the three bets. Cases are chosen by field number, so the order of
	/// fields on the wire does not matter.
	/// </summary>
	private static ProtoMessage.WordPuzzleCollected Read(ProtoMessage.WordPuzzleCollected a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
						a = wordPuzzleCollected;
					}
					System.Collections.Generic.List<ProtoMessage.Puzzle> puzzles;
					// If a has no puzzles list, a new list is created to collect this run of
					// elements.
					if ((puzzles = a.puzzles) == null)
					{
						puzzles = new System.Collections.Generic.List<ProtoMessage.Puzzle>();
					}
					// Consecutive elements with the same field number are read in one do/while.
					// TryReadFieldHeader stops at the first header with another number, and the
					// outer loop then handles it.
					int fieldNumber = b.FieldNumber;
					do
					{
						System.Collections.Generic.List<ProtoMessage.Puzzle> target = puzzles;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
						// A null target is passed, so no existing Puzzle is handed in to be
						// filled. The sub-item opened just above limits the nested read to this
						// element's bytes.
						ProtoMessage.Puzzle item = Read((ProtoMessage.Puzzle)null, b);
						ProtoBuf.ProtoReader.EndSubItem(token, b);
						// The item is added only after EndSubItem returns, so an element whose
						// sub-item throws while closing is not added.
						target.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
						a = wordPuzzleCollected;
					}
					System.Collections.Generic.List<ProtoMessage.CollectedWord> words;
					if ((words = a.collected_words) == null)
					{
						words = new System.Collections.Generic.List<ProtoMessage.CollectedWord>();
					}
					int fieldNumber = b.FieldNumber;
					do
					{
						System.Collections.Generic.List<ProtoMessage.CollectedWord> target = words;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
						// Same element loop for CollectedWord under field 2, again with a null
						// target and a per-element sub-item.
						ProtoMessage.CollectedWord item = Read((ProtoMessage.CollectedWord)null, b);
						ProtoBuf.ProtoReader.EndSubItem(token, b);
						target.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					break;
				}
				case 3:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
						a = wordPuzzleCollected;
					}
					// Bets are read as int32 to match WriteInt32 in the writer.
					int value = b.ReadInt32();
					a.total_bet = value;
					break;
				}
				case 4:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
						a = wordPuzzleCollected;
					}
					int value = b.ReadInt32();
					a.max_bet = value;
					break;
				}
				case 5:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
						a = wordPuzzleCollected;
					}
					int value = b.ReadInt32();
					a.min_bet = value;
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
						a = wordPuzzleCollected;
					}
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		if (a == null)
		{
			ProtoMessage.WordPuzzleCollected wordPuzzleCollected = new ProtoMessage.WordPuzzleCollected();
			ProtoBuf.ProtoReader.NoteObject(wordPuzzleCollected, b);
			a = wordPuzzleCollected;
		}
		return a;
	}

	/// <summary>
	/// Writes total_bet as varint field 1 and word as string field 2, each left out when at its
	/// default.
	/// </summary>
	private static void Write(ProtoMessage.WordPuzzleProgress a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.WordPuzzleProgress))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.WordPuzzleProgress), a.GetType());
		}
		int total_bet = a.total_bet;
		if (total_bet != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(total_bet, b);
		}
		string word = a.word;
		if (word != null)
		{
			if (word != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(word, b);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Mirrors the two-field writer: a null word from ReadString keeps the current value, and other
	/// fields go to extension data.
	/// </summary>
	private static ProtoMessage.WordPuzzleProgress Read(ProtoMessage.WordPuzzleProgress a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleProgress wordPuzzleProgress = new ProtoMessage.WordPuzzleProgress();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleProgress, b);
						a = wordPuzzleProgress;
					}
					int value = b.ReadInt32();
					a.total_bet = value;
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleProgress wordPuzzleProgress = new ProtoMessage.WordPuzzleProgress();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleProgress, b);
						a = wordPuzzleProgress;
					}
					string value = b.ReadString();
					if (value != null)
					{
						a.word = value;
					}
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzleProgress wordPuzzleProgress = new ProtoMessage.WordPuzzleProgress();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzleProgress, b);
						a = wordPuzzleProgress;
					}
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		if (a == null)
		{
			ProtoMessage.WordPuzzleProgress wordPuzzleProgress = new ProtoMessage.WordPuzzleProgress();
			ProtoBuf.ProtoReader.NoteObject(wordPuzzleProgress, b);
			a = wordPuzzleProgress;
		}
		return a;
	}

	/// <summary>
	/// word, puzzle and position become fields 1 to 3. A position of 0 is not written, so a reader
	/// cannot tell 0 from absent and keeps its own default.
	/// </summary>
	private static void Write(ProtoMessage.WordPuzzlePut a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.WordPuzzlePut))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.WordPuzzlePut), a.GetType());
		}
		string word = a.word;
		if (word != null)
		{
			if (word != "")
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(word, b);
			}
		}
		int puzzle = a.puzzle;
		if (puzzle != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(puzzle, b);
		}
		int position = a.position;
		if (position != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(position, b);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads the three WordPuzzlePut fields in any order. The string case ignores a null read, as
	/// in the other readers.
	/// </summary>
	private static ProtoMessage.WordPuzzlePut Read(ProtoMessage.WordPuzzlePut a, ProtoBuf.ProtoReader b)
	{
		int field;
		while ((field = b.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzlePut wordPuzzlePut = new ProtoMessage.WordPuzzlePut();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzlePut, b);
						a = wordPuzzlePut;
					}
					string value = b.ReadString();
					if (value != null)
					{
						a.word = value;
					}
					break;
				}
				case 2:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzlePut wordPuzzlePut = new ProtoMessage.WordPuzzlePut();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzlePut, b);
						a = wordPuzzlePut;
					}
					int value = b.ReadInt32();
					a.puzzle = value;
					break;
				}
				case 3:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzlePut wordPuzzlePut = new ProtoMessage.WordPuzzlePut();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzlePut, b);
						a = wordPuzzlePut;
					}
					int value = b.ReadInt32();
					a.position = value;
					break;
				}
				default:
				{
					if (a == null)
					{
						ProtoMessage.WordPuzzlePut wordPuzzlePut = new ProtoMessage.WordPuzzlePut();
						ProtoBuf.ProtoReader.NoteObject(wordPuzzlePut, b);
						a = wordPuzzlePut;
					}
					b.AppendExtensionData(a);
					break;
				}
			}
		}
		if (a == null)
		{
			ProtoMessage.WordPuzzlePut wordPuzzlePut = new ProtoMessage.WordPuzzlePut();
			ProtoBuf.ProtoReader.NoteObject(wordPuzzlePut, b);
			a = wordPuzzlePut;
		}
		return a;
	}

	/// <summary>
	/// Writes only the puzzle number as field 1, followed by any kept unknown fields. A puzzle of 0
	/// gives a message that holds only those extension bytes, if there are any.
	/// </summary>
	private static void Write(ProtoMessage.WordPuzzleReward a, ProtoBuf.ProtoWriter b)
	{
		if (a.GetType() != typeof(ProtoMessage.WordPuzzleReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.WordPuzzleReward), a.GetType());
		}
		int puzzle = a.puzzle;
		if (puzzle != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(puzzle, b);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
	}
}
