/*
 * Encodes and decodes the jackpot, lottery and room-join messages in the protobuf binary format,
 * using protobuf-net's ProtoWriter and ProtoReader. Each Write overload first rejects subclasses.
 * It then emits known fields in ascending field-number order, skipping zero, false and null
 * values, and finishes with any stored extension data. Each Read overload loops over field headers
 * until the current message or sub-item ends. It creates the target object only when first needed.
 * Nested and repeated values are handled by calling the matching overload inside a
 * StartSubItem/EndSubItem pair, so those calls must stay paired and in order.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoMessageSerializer : TypeModel
{
	/// <summary>
	/// Decodes a JackpotConfig whose fields 1, 2 and 3 are all varints. JackpotType's Read calls it
	/// with null for each nested entry, so the object is created here.
	/// </summary>
	private static ProtoMessage.JackpotConfig Read(ProtoMessage.JackpotConfig instance, ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message, or at the end of the length
		// set by StartSubItem when nested, so the loop stops at that boundary.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					// Creating the object lazily means a null argument yields a fresh object,
					// while a non-null one has the decoded fields merged into it. NoteObject
					// registers the new object with the reader before it is filled.
					if ((object)instance == null)
					{
						ProtoMessage.JackpotConfig obj = new ProtoMessage.JackpotConfig();
						ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					// If field 1 appears twice, the later value overwrites the earlier one.
					instance.unlock_level = source.ReadInt32();
					break;
				case 2:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotConfig obj2 = new ProtoMessage.JackpotConfig();
						ProtoReader.NoteObject(obj2, source);
						instance = obj2;
					}
					instance.bet = source.ReadInt32();
					break;
				case 3:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotConfig obj3 = new ProtoMessage.JackpotConfig();
						ProtoReader.NoteObject(obj3, source);
						instance = obj3;
					}
					instance.mul = source.ReadInt32();
					break;
				// Unrecognised field numbers are stored as extension data on the instance rather
				// than skipped, so a later Write can emit them again through AppendExtensionData.
				default:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotConfig obj4 = new ProtoMessage.JackpotConfig();
						ProtoReader.NoteObject(obj4, source);
						instance = obj4;
					}
					source.AppendExtensionData(instance);
					break;
			}
		}
		// A message with no fields still produces a default object, so this method never returns
		// null.
		if ((object)instance == null)
		{
			ProtoMessage.JackpotConfig obj5 = new ProtoMessage.JackpotConfig();
			ProtoReader.NoteObject(obj5, source);
			instance = obj5;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a JackpotInfo and omits each field equal to zero. For example, init 5, max 0, value
	/// 0 and minBet 10 writes only field 1 = 5 and field 4 = 10. Reading that back leaves max and
	/// value at the new object's defaults.
	/// </summary>
	private static void Write(ProtoMessage.JackpotInfo instance, ProtoWriter dest)
	{
		// The comparison is exact, so a subclass instance throws here instead of being written as
		// its base type.
		if (instance.GetType() != typeof(ProtoMessage.JackpotInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.JackpotInfo), instance.GetType());
		}
		// WriteInt32 sign-extends negative values, so a negative init takes ten bytes on the wire.
		int num = instance.init;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		int num2 = instance.max;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		// value is the only 64-bit field here. It is written with WriteInt64, and the Read
		// overload must use ReadInt64 for field 3 to stay compatible.
		long num3 = instance.value;
		if (num3 != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num3, dest);
		}
		int num4 = instance.minBet;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		// Extension data is written after all known fields, preserving unknown fields that were
		// captured when the object was read.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Decodes a JackpotInfo using the same field numbers and widths as the Write above. A field
	/// absent from the stream leaves the property at whatever the instance already holds.
	/// </summary>
	private static ProtoMessage.JackpotInfo Read(ProtoMessage.JackpotInfo instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotInfo obj9 = new ProtoMessage.JackpotInfo();
						ProtoReader.NoteObject(obj9, source);
						instance = obj9;
					}
					instance.init = source.ReadInt32();
					break;
				case 2:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotInfo obj5 = new ProtoMessage.JackpotInfo();
						ProtoReader.NoteObject(obj5, source);
						instance = obj5;
					}
					instance.max = source.ReadInt32();
					break;
				case 3:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotInfo obj7 = new ProtoMessage.JackpotInfo();
						ProtoReader.NoteObject(obj7, source);
						instance = obj7;
					}
					instance.value = source.ReadInt64();
					break;
				case 4:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotInfo obj2 = new ProtoMessage.JackpotInfo();
						ProtoReader.NoteObject(obj2, source);
						instance = obj2;
					}
					instance.minBet = source.ReadInt32();
					break;
				default:
					if ((object)instance == null)
					{
						ProtoMessage.JackpotInfo obj3 = new ProtoMessage.JackpotInfo();
						ProtoReader.NoteObject(obj3, source);
						instance = obj3;
					}
					source.AppendExtensionData(instance);
					break;
			}
		}
		if ((object)instance == null)
		{
			ProtoMessage.JackpotInfo obj4 = new ProtoMessage.JackpotInfo();
			ProtoReader.NoteObject(obj4, source);
			instance = obj4;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a JackpotType. Each jackpotConfig element becomes its own field-1 length-delimited
	/// record rather than one packed block, so a null or empty list writes nothing for field 1.
	/// </summary>
	private static void Write(ProtoMessage.JackpotType instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(ProtoMessage.JackpotType))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.JackpotType), instance.GetType());
		}
		List<ProtoMessage.JackpotConfig> list = instance.jackpotConfig;
		if (list != null)
		{
			List<ProtoMessage.JackpotConfig>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ProtoMessage.JackpotConfig current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				// StartSubItem reserves room for the length prefix and EndSubItem fills it in once
				// the nested Write has finished, so the token must be passed back to the same
				// writer.
				SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				// Resolves to the JackpotConfig overload of Write, which emits that entry's own
				// fields inside the sub-item.
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Zero is skipped. Because -0.0 compares equal to 0.0, negative zero is skipped too, while
		// NaN compares unequal and is written as eight Fixed64 bytes.
		double num = instance.jackpot_win;
		if (num != 0.0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, dest);
			ProtoWriter.WriteDouble(num, dest);
		}
		int num2 = instance.type;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = instance.basics_mul;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Decodes a JackpotType. Scalar cases end with continue to fetch the next header directly.
	/// Field 1 alone breaks out of the switch into the repeated sub-message block that follows it.
	/// </summary>
	private static ProtoMessage.JackpotType Read(ProtoMessage.JackpotType instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				// Unknown fields are kept as extension data, as in the other Read overloads.
				default:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JackpotType obj7 = new ProtoMessage.JackpotType();
						ProtoReader.NoteObject(obj7, source);
						instance = obj7;
					}
					source.AppendExtensionData(instance);
					continue;
				}
				case 2:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JackpotType obj5 = new ProtoMessage.JackpotType();
						ProtoReader.NoteObject(obj5, source);
						instance = obj5;
					}
					// ReadDouble matches the Fixed64 wire type used by Write for field 2.
					instance.jackpot_win = source.ReadDouble();
					continue;
				}
				case 3:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JackpotType obj4 = new ProtoMessage.JackpotType();
						ProtoReader.NoteObject(obj4, source);
						instance = obj4;
					}
					instance.type = source.ReadInt32();
					continue;
				}
				case 4:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JackpotType obj = new ProtoMessage.JackpotType();
						ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					instance.basics_mul = source.ReadInt32();
					continue;
				}
				// Breaking here, rather than continuing, sends field 1 to the list-reading code
				// after the switch.
				case 1:
					break;
			}
			if ((object)instance == null)
			{
				ProtoMessage.JackpotType obj2 = new ProtoMessage.JackpotType();
				ProtoReader.NoteObject(obj2, source);
				instance = obj2;
			}
			List<ProtoMessage.JackpotConfig> list = instance.jackpotConfig;
			if (list == null)
			{
				list = new List<ProtoMessage.JackpotConfig>();
			}
			// The current field number is remembered so that TryReadFieldHeader consumes the next
			// header only if it is also field 1. For fields arriving as 1, 1, 3, the do-while
			// reads two configs, and field 3 is then picked up by the outer ReadFieldHeader.
			int fieldNumber2 = source.FieldNumber;
			do
			{
				List<ProtoMessage.JackpotConfig> jackpotConfig = list;
				// StartSubItem limits the reader to this entry's length, so the nested Read stops
				// at the entry's end instead of consuming the parent's remaining fields.
				SubItemToken token = ProtoReader.StartSubItem(source);
				// Passing null makes the nested Read build a separate JackpotConfig for every
				// entry.
				ProtoMessage.JackpotConfig item = Read((ProtoMessage.JackpotConfig)null, source);
				ProtoReader.EndSubItem(token, source);
				jackpotConfig.Add(item);
			}
			while (source.TryReadFieldHeader(fieldNumber2));
		}
		if ((object)instance == null)
		{
			ProtoMessage.JackpotType obj3 = new ProtoMessage.JackpotType();
			ProtoReader.NoteObject(obj3, source);
			instance = obj3;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a JoinLotteryResp. FragmentInfo sub-messages go in field 1, collect_count in field
	/// 2, and nine string lists in fields 3 through 11 in order.
	/// </summary>
	private static void Write(ProtoMessage.JoinLotteryResp instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(ProtoMessage.JoinLotteryResp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.JoinLotteryResp), instance.GetType());
		}
		List<ProtoMessage.FragmentInfo> list = instance.fragmentInfo;
		if (list != null)
		{
			List<ProtoMessage.FragmentInfo>.Enumerator enumerator = list.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ProtoMessage.FragmentInfo current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				// Resolves to the FragmentInfo overload of Write, bracketed by the sub-item token
				// like the JackpotConfig entries above.
				Write(current, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		int num = instance.collect_count;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		// Each string list follows the same pattern: a null list writes nothing, and every element
		// gets its own length-delimited field record. Reading therefore sees one header per
		// string.
		List<string> copper_reel = instance.copper_reel;
		if (copper_reel != null)
		{
			List<string>.Enumerator enumerator2 = copper_reel.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				string current2 = enumerator2.Current;
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(current2, dest);
			}
		}
		List<string> copper_type = instance.copper_type;
		if (copper_type != null)
		{
			List<string>.Enumerator enumerator3 = copper_type.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				string current3 = enumerator3.Current;
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(current3, dest);
			}
		}
		List<string> copper_num = instance.copper_num;
		if (copper_num != null)
		{
			List<string>.Enumerator enumerator4 = copper_num.GetEnumerator();
			while (enumerator4.MoveNext())
			{
				string current4 = enumerator4.Current;
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				ProtoWriter.WriteString(current4, dest);
			}
		}
		List<string> silver_reel = instance.silver_reel;
		if (silver_reel != null)
		{
			List<string>.Enumerator enumerator5 = silver_reel.GetEnumerator();
			while (enumerator5.MoveNext())
			{
				string current5 = enumerator5.Current;
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(current5, dest);
			}
		}
		List<string> silver_type = instance.silver_type;
		if (silver_type != null)
		{
			List<string>.Enumerator enumerator6 = silver_type.GetEnumerator();
			while (enumerator6.MoveNext())
			{
				string current6 = enumerator6.Current;
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				ProtoWriter.WriteString(current6, dest);
			}
		}
		List<string> silver_num = instance.silver_num;
		if (silver_num != null)
		{
			List<string>.Enumerator enumerator7 = silver_num.GetEnumerator();
			while (enumerator7.MoveNext())
			{
				string current7 = enumerator7.Current;
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				ProtoWriter.WriteString(current7, dest);
			}
		}
		List<string> gold_reel = instance.gold_reel;
		if (gold_reel != null)
		{
			List<string>.Enumerator enumerator8 = gold_reel.GetEnumerator();
			while (enumerator8.MoveNext())
			{
				string current8 = enumerator8.Current;
				ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
				ProtoWriter.WriteString(current8, dest);
			}
		}
		List<string> gold_type = instance.gold_type;
		if (gold_type != null)
		{
			List<string>.Enumerator enumerator9 = gold_type.GetEnumerator();
			while (enumerator9.MoveNext())
			{
				string current9 = enumerator9.Current;
				ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
				ProtoWriter.WriteString(current9, dest);
			}
		}
		List<string> gold_num = instance.gold_num;
		if (gold_num != null)
		{
			List<string>.Enumerator enumerator10 = gold_num.GetEnumerator();
			while (enumerator10.MoveNext())
			{
				string current10 = enumerator10.Current;
				ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
				ProtoWriter.WriteString(current10, dest);
			}
		}
		// Extension data follows the highest known field, field 11.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Decodes a JoinLotteryResp. As in JackpotType, field 1 breaks out to the sub-message block
	/// below, while fields 2 to 11 and unknown fields are handled inside the switch with continue.
	/// </summary>
	private static ProtoMessage.JoinLotteryResp Read(ProtoMessage.JoinLotteryResp instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				default:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj30 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj30, source);
						instance = obj30;
					}
					source.AppendExtensionData(instance);
					continue;
				}
				case 2:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj23 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj23, source);
						instance = obj23;
					}
					// collect_count is the only scalar field in this message. A repeat simply
					// overwrites it.
					instance.collect_count = source.ReadInt32();
					continue;
				}
				case 3:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj27 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj27, source);
						instance = obj27;
					}
					List<string> list2 = instance.copper_reel;
					if (list2 == null)
					{
						list2 = new List<string>();
					}
					// Remembering the field number lets the do-while read a run of consecutive
					// field-3 strings in one pass. A different header stops it and is left for the
					// outer loop. The same scheme repeats for fields 4 to 11.
					int fieldNumber3 = source.FieldNumber;
					do
					{
						list2.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber3));
					continue;
				}
				case 4:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj26 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj26, source);
						instance = obj26;
					}
					List<string> list3 = instance.copper_type;
					if (list3 == null)
					{
						list3 = new List<string>();
					}
					int fieldNumber4 = source.FieldNumber;
					do
					{
						list3.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber4));
					continue;
				}
				case 5:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj24 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj24, source);
						instance = obj24;
					}
					List<string> list5 = instance.copper_num;
					if (list5 == null)
					{
						list5 = new List<string>();
					}
					int fieldNumber6 = source.FieldNumber;
					do
					{
						list5.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber6));
					continue;
				}
				case 6:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj28 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj28, source);
						instance = obj28;
					}
					List<string> list6 = instance.silver_reel;
					if (list6 == null)
					{
						list6 = new List<string>();
					}
					int fieldNumber5 = source.FieldNumber;
					do
					{
						list6.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber5));
					continue;
				}
				case 7:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj22 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj22, source);
						instance = obj22;
					}
					List<string> list3 = instance.silver_type;
					if (list3 == null)
					{
						list3 = new List<string>();
					}
					int fieldNumber4 = source.FieldNumber;
					do
					{
						list3.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber4));
					continue;
				}
				case 8:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj20 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj20, source);
						instance = obj20;
					}
					List<string> list7 = instance.silver_num;
					if (list7 == null)
					{
						list7 = new List<string>();
					}
					int fieldNumber7 = source.FieldNumber;
					do
					{
						list7.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber7));
					continue;
				}
				case 9:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj29 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj29, source);
						instance = obj29;
					}
					List<string> list = instance.gold_reel;
					if (list == null)
					{
						list = new List<string>();
					}
					int fieldNumber2 = source.FieldNumber;
					do
					{
						list.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber2));
					continue;
				}
				case 10:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj25 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj25, source);
						instance = obj25;
					}
					List<string> list2 = instance.gold_type;
					if (list2 == null)
					{
						list2 = new List<string>();
					}
					int fieldNumber8 = source.FieldNumber;
					do
					{
						list2.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber8));
					continue;
				}
				case 11:
				{
					if ((object)instance == null)
					{
						ProtoMessage.JoinLotteryResp obj19 = new ProtoMessage.JoinLotteryResp();
						ProtoReader.NoteObject(obj19, source);
						instance = obj19;
					}
					List<string> list4 = instance.gold_num;
					if (list4 == null)
					{
						list4 = new List<string>();
					}
					int fieldNumber9 = source.FieldNumber;
					do
					{
						list4.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber9));
					continue;
				}
				case 1:
					break;
			}
			if ((object)instance == null)
			{
				ProtoMessage.JoinLotteryResp obj21 = new ProtoMessage.JoinLotteryResp();
				ProtoReader.NoteObject(obj21, source);
				instance = obj21;
			}
			List<ProtoMessage.FragmentInfo> list8 = instance.fragmentInfo;
			if (list8 == null)
			{
				list8 = new List<ProtoMessage.FragmentInfo>();
			}
			// Consecutive field-1 entries are each decoded as a separate FragmentInfo within their
			// own sub-item bounds, ending when the next header is not field 1.
			int fieldNumber10 = source.FieldNumber;
			do
			{
				List<ProtoMessage.FragmentInfo> fragmentInfo = list8;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// Resolves to the FragmentInfo overload of Read. The null argument makes it create
				// one object per entry.
				ProtoMessage.FragmentInfo item = Read((ProtoMessage.FragmentInfo)null, source);
				ProtoReader.EndSubItem(token, source);
				fragmentInfo.Add(item);
			}
			while (source.TryReadFieldHeader(fieldNumber10));
		}
		// An empty JoinLotteryResp still yields a new default object rather than null.
		if ((object)instance == null)
		{
			ProtoMessage.JoinLotteryResp obj31 = new ProtoMessage.JoinLotteryResp();
			ProtoReader.NoteObject(obj31, source);
			instance = obj31;
		}
		return instance;
	}

	/// <summary>
	/// Encodes a JoinRoomReq. A zero machine_id and a false is_default_machine are both omitted, so
	/// a default request writes nothing but any extension data.
	/// </summary>
	private static void Write(ProtoMessage.JoinRoomReq instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(ProtoMessage.JoinRoomReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProtoMessage.JoinRoomReq), instance.GetType());
		}
		int num = instance.machine_id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		bool flag = instance.is_default_machine;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			// A true value is written as the varint 1 under field 2.
			ProtoWriter.WriteBoolean(flag, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Decodes a JoinRoomReq from fields 1 and 2. Any other field number is stored as extension
	/// data, and an empty input returns a default object.
	/// </summary>
	private static ProtoMessage.JoinRoomReq Read(ProtoMessage.JoinRoomReq instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
					if ((object)instance == null)
					{
						ProtoMessage.JoinRoomReq obj3 = new ProtoMessage.JoinRoomReq();
						ProtoReader.NoteObject(obj3, source);
						instance = obj3;
					}
					instance.machine_id = source.ReadInt32();
					break;
				case 2:
					if ((object)instance == null)
					{
						ProtoMessage.JoinRoomReq obj = new ProtoMessage.JoinRoomReq();
						ProtoReader.NoteObject(obj, source);
						instance = obj;
					}
					// ReadBoolean reads the varint written by WriteBoolean for field 2.
					instance.is_default_machine = source.ReadBoolean();
					break;
				default:
					if ((object)instance == null)
					{
						ProtoMessage.JoinRoomReq obj2 = new ProtoMessage.JoinRoomReq();
						ProtoReader.NoteObject(obj2, source);
						instance = obj2;
					}
					source.AppendExtensionData(instance);
					break;
			}
		}
		if ((object)instance == null)
		{
			ProtoMessage.JoinRoomReq obj4 = new ProtoMessage.JoinRoomReq();
			ProtoReader.NoteObject(obj4, source);
			instance = obj4;
		}
		return instance;
	}
}
