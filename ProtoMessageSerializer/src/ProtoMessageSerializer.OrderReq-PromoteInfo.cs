public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Reads an OrderReq from the protobuf stream field by field. If obj is non-null, fields found
	/// in the stream overwrite that object's members and absent fields keep their current values.
	/// If obj is null, an instance is created the first time any field header is seen. Tags 1 to 12
	/// map to named members, and any other tag goes to the object's extension data.
	/// </summary>
	private static ProtoMessage.OrderReq Read(ProtoMessage.OrderReq obj, ProtoBuf.ProtoReader source)
	{
		int field;
		// ReadFieldHeader returns the next field number, or zero at the end of the current message
		// or sub-item, which ends the loop. Fields may arrive in any order, and a tag seen twice
		// simply overwrites the earlier value.
		while ((field = source.ReadFieldHeader()) > 0)
		{
			// These locals are declared once per iteration and reused by every case of the same
			// type, so string cases share value, Int32 cases share value1 and Boolean cases share
			// value2.
			global::System.String value;
			global::System.Int32 value1;
			global::System.Boolean value2;
			switch (field)
			{
				// Field 1 is read as a string into region. Each case repeats the same
				// lazy-creation block, so whichever tag comes first creates the instance.
				case 1:
					// The instance is created only when a field actually arrives and obj is still
					// null. NoteObject registers the new object with the reader before any member
					// is assigned.
					if (obj == null) {
						global::ProtoMessage.OrderReq instance = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					// A null result is skipped rather than stored, so region keeps its previous
					// value, which matters when merging into an existing object.
					value = source.ReadString();
					if (value!=null)
					{
						obj.region = value;
					}
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance0 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.data = value;
					}
					break;
				case 3:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance1 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.signature = value;
					}
					break;
				case 4:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance2 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
						obj = instance2;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.buy_time = value;
					}
					break;
				case 5:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance3 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
						obj = instance3;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.return_time = value;
					}
					break;
				case 6:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance4 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
						obj = instance4;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.entrance = value;
					}
					break;
				case 7:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance5 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
						obj = instance5;
					}
					// Int32 fields have no null check: whatever ReadInt32 decodes is stored
					// directly, so a zero on the wire does overwrite a non-zero value already in
					// obj.
					value1 = source.ReadInt32();
					obj.item_id = value1;
					break;
				case 8:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance6 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance6, source);
						obj = instance6;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.order_id = value;
					}
					break;
				case 9:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance7 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance7, source);
						obj = instance7;
					}
					// Booleans are decoded from a varint. A wire value of 0 gives false and other
					// values give true, and the result is stored unconditionally.
					value2 = source.ReadBoolean();
					obj.is_test = value2;
					break;
				case 10:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance8 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance8, source);
						obj = instance8;
					}
					value2 = source.ReadBoolean();
					obj.is_promote = value2;
					break;
				case 11:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance9 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance9, source);
						obj = instance9;
					}
					value = source.ReadString();
					if (value!=null)
					{
						obj.version = value;
					}
					break;
				case 12:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance10 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance10, source);
						obj = instance10;
					}
					value1 = source.ReadInt32();
					obj.type = value1;
					break;
				// Any tag outside 1 to 12 is not an error. The object is still created so the
				// unknown data has somewhere to live.
				default:
					if (obj == null) {
						global::ProtoMessage.OrderReq instance11 = new global::ProtoMessage.OrderReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance11, source);
						obj = instance11;
					}
					// The unread field is captured into obj's extension data, so the Write side
					// can emit it again through AppendExtensionData and unknown fields survive a
					// read-and-write round trip.
					source.AppendExtensionData(obj);
					break;
			}
		}
		// For a stream with no fields at all, the loop body never runs and obj is still null here.
		// This block makes the method return an empty OrderReq instead of null.
		if (obj == null) {
			global::ProtoMessage.OrderReq instance12 = new global::ProtoMessage.OrderReq();
			global::ProtoBuf.ProtoReader.NoteObject(instance12, source);
			obj = instance12;
		}
		return obj;
	}

	/// <summary>
	/// Serializes an OrderResp, which has a single known field, item_id, followed by any extension
	/// data captured when it was read.
	/// </summary>
	private static void Write(ProtoMessage.OrderResp obj, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact OrderResp type is accepted. A derived type throws through
		// ThrowUnexpectedSubtype rather than being written with its extra members silently
		// dropped.
		if (((object)obj).GetType() != typeof(global::ProtoMessage.OrderResp)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.OrderResp), ((object)obj).GetType());
		}
		global::System.Int32 value = obj.item_id;
		// A zero item_id is not written, and readers see it as absent, which yields zero on a
		// fresh object. For 300, the header byte is 0x08, from field 1 shifted left three bits
		// with wire type 0, followed by the varint bytes AC 02.
		if (value != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		// Extension data is appended after the known fields, so unknown fields always follow field
		// 1 on the wire regardless of where they appeared in the original input.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an OrderResp using the same loop as the other Read methods: lazy creation on the first
	/// header, tag 1 into item_id, other tags into extension data, and a guaranteed non-null
	/// result.
	/// </summary>
	private static ProtoMessage.OrderResp Read(ProtoMessage.OrderResp obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.OrderResp instance = new global::ProtoMessage.OrderResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					// Declared inside the case because it is the only typed field here. A repeated
					// tag 1 leaves the last decoded value in item_id.
					global::System.Int32 value = source.ReadInt32();
					obj.item_id = value;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.OrderResp instance0 = new global::ProtoMessage.OrderResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.OrderResp instance1 = new global::ProtoMessage.OrderResp();
			global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
			obj = instance1;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayBonusReq as tag 1 for position and tag 2 for is_reward, in ascending tag order,
	/// then any extension data.
	/// </summary>
	private static void Write(ProtoMessage.PlayBonusReq obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayBonusReq)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayBonusReq), ((object)obj).GetType());
		}
		global::System.Int32 value = obj.position;
		// Zero is treated as absent. A position of 0 produces no bytes, and 5 produces 08 05.
		if (value != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		global::System.Boolean value0 = obj.is_reward;
		// A Boolean is written only when true, as header 0x10 (field 2, varint) followed by 01.
		// false writes nothing, and a reader leaves the member at its current or default value.
		if (value0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(value0, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayBonusReq by mapping tag 1 to position and tag 2 to is_reward. An empty stream
	/// returns a new default instance.
	/// </summary>
	private static ProtoMessage.PlayBonusReq Read(ProtoMessage.PlayBonusReq obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			global::System.Int32 value;
			global::System.Boolean value0;
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayBonusReq instance = new global::ProtoMessage.PlayBonusReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					value = source.ReadInt32();
					obj.position = value;
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.PlayBonusReq instance0 = new global::ProtoMessage.PlayBonusReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					// ReadBoolean turns any non-zero varint into true.
					value0 = source.ReadBoolean();
					obj.is_reward = value0;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayBonusReq instance1 = new global::ProtoMessage.PlayBonusReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayBonusReq instance2 = new global::ProtoMessage.PlayBonusReq();
			global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
			obj = instance2;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayBonusResp whose two chip amounts are 64-bit. Each is sent only when non-zero,
	/// and is_double_win only when true.
	/// </summary>
	private static void Write(ProtoMessage.PlayBonusResp obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayBonusResp)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayBonusResp), ((object)obj).GetType());
		}
		global::System.Int64 value = obj.reward_chips;
		if (value != default(global::System.Int64))
		{
			// Int64 values use the varint wire type as well. Under the standard protobuf encoding,
			// a negative long takes ten bytes because it is not zigzag-encoded.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(value, dest);
		}
		global::System.Int64 value0 = obj.tournament_win;
		if (value0 != default(global::System.Int64))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(value0, dest);
		}
		global::System.Boolean value1 = obj.is_double_win;
		if (value1)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(value1, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayBonusResp. The value local is shared by the two Int64 cases, tags 1 and 2, and
	/// value1 serves the Boolean tag 3.
	/// </summary>
	private static ProtoMessage.PlayBonusResp Read(ProtoMessage.PlayBonusResp obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			global::System.Int64 value;
			global::System.Boolean value1;
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayBonusResp instance = new global::ProtoMessage.PlayBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					// ReadInt64 accepts the varint written by WriteInt64, so a reward_chips value
					// of 1000 round-trips as E8 07 after header 08.
					value = source.ReadInt64();
					obj.reward_chips = value;
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.PlayBonusResp instance0 = new global::ProtoMessage.PlayBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					value = source.ReadInt64();
					obj.tournament_win = value;
					break;
				case 3:
					if (obj == null) {
						global::ProtoMessage.PlayBonusResp instance1 = new global::ProtoMessage.PlayBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					value1 = source.ReadBoolean();
					obj.is_double_win = value1;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayBonusResp instance2 = new global::ProtoMessage.PlayBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
						obj = instance2;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayBonusResp instance3 = new global::ProtoMessage.PlayBonusResp();
			global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
			obj = instance3;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayChristmasBonusResp. The list field stick_list falls between scalar fields 2 and
	/// 4, so output order is mul, reward, every stick_list element, surplus, is_double_win, then
	/// extension data.
	/// </summary>
	private static void Write(ProtoMessage.PlayChristmasBonusResp obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayChristmasBonusResp)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayChristmasBonusResp), ((object)obj).GetType());
		}
		global::System.Int32 value = obj.mul;
		if (value != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		global::System.Int64 value0 = obj.reward;
		if (value0 != default(global::System.Int64))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(value0, dest);
		}
		global::System.Collections.Generic.List<global::System.Int32> list = obj.stick_list;
		// A null stick_list writes nothing, and so does an empty one because the loop body never
		// runs.
		if (list!=null) {
			global::System.Collections.Generic.List<global::System.Int32>.Enumerator enumerator = list.GetEnumerator();
			// The try/finally disposes the enumerator even if a write throws partway through the
			// list.
			try {
				while (enumerator.MoveNext())
				{
					global::System.Int32 list0 = enumerator.Current;
					// Each element gets its own field-3 header, which is the unpacked form. The
					// list [5, 7] is written as 18 05 18 07. Zero elements are written too, unlike
					// the scalar fields.
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt32(list0, dest);
				}
			}
			finally {
				((global::System.IDisposable)(object)enumerator).Dispose();
			}
		}
		// surplus, field 4, comes after the list, and like the other Int32 fields it is skipped
		// when zero.
		global::System.Int32 value1 = obj.surplus;
		if (value1 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
		}
		global::System.Boolean value2 = obj.is_double_win;
		if (value2)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(value2, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayChristmasBonusResp. Scalars map to tags 1, 2, 4 and 5, and tag 3 may appear
	/// either packed or unpacked.
	/// </summary>
	private static ProtoMessage.PlayChristmasBonusResp Read(ProtoMessage.PlayChristmasBonusResp obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			global::System.Int32 value;
			global::System.Int64 value0;
			global::System.Boolean value1;
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayChristmasBonusResp instance = new global::ProtoMessage.PlayChristmasBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					value = source.ReadInt32();
					obj.mul = value;
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.PlayChristmasBonusResp instance0 = new global::ProtoMessage.PlayChristmasBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					value0 = source.ReadInt64();
					obj.reward = value0;
					break;
				case 3:
					if (obj == null) {
						global::ProtoMessage.PlayChristmasBonusResp instance1 = new global::ProtoMessage.PlayChristmasBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					// The list is taken from obj.stick_list, and a new local list is used when
					// that member is null.
					global::System.Collections.Generic.List<global::System.Int32> list = obj.stick_list;
					if (list == null)
					{
						list = new global::System.Collections.Generic.List<global::System.Int32>();
					}
					// Packed and unpacked encodings are both accepted. Any wire type other than
					// length-delimited is treated as one or more unpacked varints.
					if (source.WireType != global::ProtoBuf.WireType.String) {
						int field0 = source.FieldNumber;
						// Unpacked path: one value is read for the header already consumed, then
						// TryReadFieldHeader consumes the next header only if it carries the same
						// field number. For 18 05 18 07 this loop adds 5, then 7, and leaves any
						// different following tag for the outer loop.
						do {
							value = source.ReadInt32();
							list.Add(value);
						} while (source.TryReadFieldHeader(field0));
					} else {
						// Packed path: header 1A (field 3, length-delimited) is followed by a byte
						// length. StartSubItem limits reading to that many bytes, so 1A 02 05 07
						// yields 5 and 7.
						ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						// HasSubValue returns false once the packed block's length is used up,
						// which ends the inner loop without reading past the block.
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {
							value = source.ReadInt32();
							list.Add(value);
						}
						// EndSubItem must pair with the token from StartSubItem. It restores the
						// outer message's reading limits before the next field header is read.
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					}
					break;
				case 4:
					if (obj == null) {
						global::ProtoMessage.PlayChristmasBonusResp instance2 = new global::ProtoMessage.PlayChristmasBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
						obj = instance2;
					}
					value = source.ReadInt32();
					obj.surplus = value;
					break;
				case 5:
					if (obj == null) {
						global::ProtoMessage.PlayChristmasBonusResp instance3 = new global::ProtoMessage.PlayChristmasBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
						obj = instance3;
					}
					value1 = source.ReadBoolean();
					obj.is_double_win = value1;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayChristmasBonusResp instance4 = new global::ProtoMessage.PlayChristmasBonusResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
						obj = instance4;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayChristmasBonusResp instance5 = new global::ProtoMessage.PlayChristmasBonusResp();
			global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
			obj = instance5;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayLotteryReq as lottery_id on tag 1 and test_index on tag 2, omitting whichever
	/// is zero, and then any extension data.
	/// </summary>
	private static void Write(ProtoMessage.PlayLotteryReq obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayLotteryReq)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayLotteryReq), ((object)obj).GetType());
		}
		global::System.Int32 value = obj.lottery_id;
		if (value != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		global::System.Int32 value0 = obj.test_index;
		if (value0 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value0, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayLotteryReq. Both fields are Int32, so a single value local serves both cases.
	/// </summary>
	private static ProtoMessage.PlayLotteryReq Read(ProtoMessage.PlayLotteryReq obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			global::System.Int32 value;
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryReq instance = new global::ProtoMessage.PlayLotteryReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					value = source.ReadInt32();
					obj.lottery_id = value;
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryReq instance0 = new global::ProtoMessage.PlayLotteryReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					value = source.ReadInt32();
					obj.test_index = value;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryReq instance1 = new global::ProtoMessage.PlayLotteryReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayLotteryReq instance2 = new global::ProtoMessage.PlayLotteryReq();
			global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
			obj = instance2;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayLotteryResp's six Int32 members to tags 1 through 6 in ascending order. Each
	/// one that equals zero is left off, so an all-zero object writes only its extension data.
	/// </summary>
	private static void Write(ProtoMessage.PlayLotteryResp obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayLotteryResp)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayLotteryResp), ((object)obj).GetType());
		}
		global::System.Int32 value = obj.lottery_id;
		if (value != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value, dest);
		}
		global::System.Int32 value0 = obj.index;
		if (value0 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value0, dest);
		}
		global::System.Int32 value1 = obj.reward_type;
		if (value1 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value1, dest);
		}
		global::System.Int32 value2 = obj.reward_num;
		if (value2 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
		}
		global::System.Int32 value3 = obj.collect_num;
		if (value3 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value3, dest);
		}
		global::System.Int32 value4 = obj.reel;
		if (value4 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value4, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayLotteryResp. Because tags are matched individually, a stream with only tags 3
	/// and 4 sets reward_type and reward_num and leaves the other four at their existing or default
	/// values.
	/// </summary>
	private static ProtoMessage.PlayLotteryResp Read(ProtoMessage.PlayLotteryResp obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			global::System.Int32 value;
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					value = source.ReadInt32();
					obj.lottery_id = value;
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance0 = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					value = source.ReadInt32();
					obj.index = value;
					break;
				case 3:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance1 = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					value = source.ReadInt32();
					obj.reward_type = value;
					break;
				case 4:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance2 = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
						obj = instance2;
					}
					value = source.ReadInt32();
					obj.reward_num = value;
					break;
				case 5:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance3 = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
						obj = instance3;
					}
					value = source.ReadInt32();
					obj.collect_num = value;
					break;
				case 6:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance4 = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance4, source);
						obj = instance4;
					}
					value = source.ReadInt32();
					obj.reel = value;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayLotteryResp instance5 = new global::ProtoMessage.PlayLotteryResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance5, source);
						obj = instance5;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayLotteryResp instance6 = new global::ProtoMessage.PlayLotteryResp();
			global::ProtoBuf.ProtoReader.NoteObject(instance6, source);
			obj = instance6;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayRebuyReq whose single field, chips, is a 64-bit varint on tag 1, omitted when
	/// zero.
	/// </summary>
	private static void Write(ProtoMessage.PlayRebuyReq obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayRebuyReq)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayRebuyReq), ((object)obj).GetType());
		}
		global::System.Int64 value = obj.chips;
		if (value != default(global::System.Int64))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(value, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayRebuyReq, storing tag 1 into chips and sending other tags to extension data. The
	/// result is never null.
	/// </summary>
	private static ProtoMessage.PlayRebuyReq Read(ProtoMessage.PlayRebuyReq obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayRebuyReq instance = new global::ProtoMessage.PlayRebuyReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					global::System.Int64 value = source.ReadInt64();
					obj.chips = value;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayRebuyReq instance0 = new global::ProtoMessage.PlayRebuyReq();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayRebuyReq instance1 = new global::ProtoMessage.PlayRebuyReq();
			global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
			obj = instance1;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PlayRebuyResp as a double on tag 1, an Int32 on tag 2 and an Int64 on tag 3, each
	/// skipped at its default.
	/// </summary>
	private static void Write(ProtoMessage.PlayRebuyResp obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PlayRebuyResp)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PlayRebuyResp), ((object)obj).GetType());
		}
		global::System.Double value = obj.mul;
		// The comparison with 0.0 also skips negative zero because -0.0 equals 0.0. NaN compares
		// unequal to everything, so NaN is written.
		if (value != default(global::System.Double))
		{
			// Doubles use the Fixed64 wire type: header 0x09 (field 1, wire type 1) followed by
			// exactly eight bytes, whatever the value.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed64, dest);
			ProtoBuf.ProtoWriter.WriteDouble(value, dest);
		}
		global::System.Int32 value0 = obj.position;
		if (value0 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value0, dest);
		}
		global::System.Int64 value1 = obj.win;
		if (value1 != default(global::System.Int64))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(value1, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a PlayRebuyResp. Only the Int32 local is shared at loop level, while the double and
	/// Int64 locals live inside their single cases.
	/// </summary>
	private static ProtoMessage.PlayRebuyResp Read(ProtoMessage.PlayRebuyResp obj, ProtoBuf.ProtoReader source)
	{
		int field;
		while ((field = source.ReadFieldHeader()) > 0)
		{
			global::System.Int32 value;
			switch (field)
			{
				case 1:
					if (obj == null) {
						global::ProtoMessage.PlayRebuyResp instance = new global::ProtoMessage.PlayRebuyResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance, source);
						obj = instance;
					}
					// ReadDouble consumes the eight fixed bytes written by WriteDouble, so mul
					// round-trips bit for bit.
					global::System.Double value0 = source.ReadDouble();
					obj.mul = value0;
					break;
				case 2:
					if (obj == null) {
						global::ProtoMessage.PlayRebuyResp instance0 = new global::ProtoMessage.PlayRebuyResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance0, source);
						obj = instance0;
					}
					value = source.ReadInt32();
					obj.position = value;
					break;
				case 3:
					if (obj == null) {
						global::ProtoMessage.PlayRebuyResp instance1 = new global::ProtoMessage.PlayRebuyResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance1, source);
						obj = instance1;
					}
					global::System.Int64 value1 = source.ReadInt64();
					obj.win = value1;
					break;
				default:
					if (obj == null) {
						global::ProtoMessage.PlayRebuyResp instance2 = new global::ProtoMessage.PlayRebuyResp();
						global::ProtoBuf.ProtoReader.NoteObject(instance2, source);
						obj = instance2;
					}
					source.AppendExtensionData(obj);
					break;
			}
		}
		if (obj == null) {
			global::ProtoMessage.PlayRebuyResp instance3 = new global::ProtoMessage.PlayRebuyResp();
			global::ProtoBuf.ProtoReader.NoteObject(instance3, source);
			obj = instance3;
		}
		return obj;
	}

	/// <summary>
	/// Writes a PromoteInfo: a nested Item message on tag 1, a repeated string list on tag 2, a
	/// count on tag 3 and a 64-bit left_time on tag 4, then extension data.
	/// </summary>
	private static void Write(ProtoMessage.PromoteInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (((object)obj).GetType() != typeof(global::ProtoMessage.PromoteInfo)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.PromoteInfo), ((object)obj).GetType());
		}
		global::ProtoMessage.Item value = obj.item;
		// A null item is left out entirely. A non-null item is written as a length-delimited
		// sub-message even if all its own fields are defaults.
		if (value != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			// The header declares wire type String, meaning length-prefixed. StartSubItem and
			// EndSubItem bracket the nested write so the writer can emit the correct length, and
			// they must be called in this order around the Item overload of Write.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, dest);
			Write(value, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		global::System.Collections.Generic.List<global::System.String> list = obj.display_secenes;
		// Each entry of display_secenes becomes its own tag-2 entry. A null or empty list writes
		// nothing.
		if (list!=null) {
			global::System.Collections.Generic.List<global::System.String>.Enumerator enumerator = list.GetEnumerator();
			try {
				while (enumerator.MoveNext())
				{
					global::System.String list0 = enumerator.Current;
					// Repeated strings have no packed form, so every element repeats header 0x12
					// (field 2, length-delimited) followed by its UTF-8 byte length and bytes.
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
					ProtoBuf.ProtoWriter.WriteString(list0, dest);
				}
			}
			finally {
				((global::System.IDisposable)(object)enumerator).Dispose();
			}
		}
		global::System.Int32 value0 = obj.count;
		// count is skipped at zero. A count of 3 writes 18 03.
		if (value0 != default(global::System.Int32))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(value0, dest);
		}
		global::System.Int64 value1 = obj.left_time;
		// left_time is written as an Int64 varint only when non-zero, the same rule the other
		// scalar fields follow.
		if (value1 != default(global::System.Int64))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt64(value1, dest);
		}
		// Extension data captured when this object was read is re-emitted last, after tag 4.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
}
