/*
 * Serializes and deserializes SpinResp and StripInfo messages in the protocol buffers wire format,
 * as part of the ProtoMessageSerializer type model. Each Write overload first rejects any runtime
 * type other than the exact message type. It then emits fields in ascending field-number order,
 * giving repeated fields one header per value and writing scalars only when they are not zero or
 * false, and finally appends any extension data. Each Read overload loops over field headers until
 * none remain, creating the target instance when first needed, and dispatches on the field number.
 * Nested LinePay, BonusInfo and ChipInfo items recurse into their own Read and Write overloads.
 * Field numbers without a case go to the instance's extension data, and an empty input still
 * produces a new instance.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;
using global::ProtoBuf.Meta;
public sealed partial class ProtoMessageSerializer : TypeModel {
		/// <summary>
		/// Checks the exact type before writing anything, so a subclass of SpinResp is rejected
		/// through TypeModel.ThrowUnexpectedSubtype. Only SpinResp's own members are written below.
		/// </summary>
		private static void Write(global::ProtoMessage.SpinResp obj, ProtoWriter dest) { if(obj.GetType() != typeof(global::ProtoMessage.SpinResp)) TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.SpinResp), obj.GetType());
			
			// Writes element as field 1 in unpacked form. A null list writes nothing, and so does
			// an empty one, so a reader cannot tell the two apart.
			if(obj.element!=null)
			{
				List<int>.Enumerator rows = obj.element.GetEnumerator();
				// The try/finally around the struct enumerator does what foreach would. If the
				// list is changed while it is being written, MoveNext throws and the writer is
				// left part way through the message.
				try
				{
					while (rows.MoveNext()) {
						// Each value gets its own header. For example, element [3, 7] becomes
						// header 1, varint 3, header 1, varint 7. A negative Int32 is
						// sign-extended and takes ten bytes as a varint.
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}
			}
			// Writes each LinePay as a length-delimited nested message under field 3. A null entry
			// would reach the nested Write, whose first step reads GetType on it.
			if(obj.line_pay!=null)
			{
				List<global::ProtoMessage.LinePay>.Enumerator rows = obj.line_pay.GetEnumerator();
				try { while(rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
						// The token marks where the nested message starts, so EndSubItem can
						// finish its length prefix. Start and end must pair up on the same writer,
						// with the nested Write in between.
						SubItemToken token = ProtoWriter.StartSubItem(rows.Current, dest);
						Write(rows.Current, dest);
						ProtoWriter.EndSubItem(token, dest);
				} } finally { rows.Dispose(); }}
				// Scalars equal to zero are skipped. For example, win_sum 0 writes nothing, while
				// 500 writes header 4 and varint 500. When field 4 is absent, Read leaves win_sum
				// as the instance already holds it.
				if(obj.win_sum != (long)0L) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt64(obj.win_sum, dest); }
				if(obj.scatter_win != (int)0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.scatter_win, dest); }
				if(obj.free_spin_num != (int)0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.free_spin_num, dest); }
				if(obj.jackpot_line != (int)0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.jackpot_line, dest); }
				if(obj.big_win != (int)0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.big_win, dest); }
				// No field number 9 is written: the numbers jump from big_win at 8 to
				// strip_start_indexes at 10. Read has no case for 9, so an incoming field 9 ends
				// up in extension data.
				if(obj.strip_start_indexes!=null)
				{
					List<int>.Enumerator rows = obj.strip_start_indexes.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.feature_mode != (int)0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.feature_mode, dest); }
				if(obj.bonus != (int)0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.bonus, dest); }
				if(obj.bonusInfo!=null)
				{
					List<global::ProtoMessage.BonusInfo>.Enumerator rows = obj.bonusInfo.GetEnumerator();
				try { while(rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(rows.Current, dest);
						Write(rows.Current, dest);
						ProtoWriter.EndSubItem(token, dest);
				} } finally { rows.Dispose(); }}
				// jackpot_value holds longs, so each entry is written with WriteInt64 under field
				// 14. The matching Read case uses ReadInt64 in both its branches.
				if(obj.jackpot_value!=null)
				{
					List<long>.Enumerator rows = obj.jackpot_value.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
						ProtoWriter.WriteInt64(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.user_type != (int)0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.user_type, dest); }
				if(obj.iceIndexes!=null)
				{
					List<int>.Enumerator rows = obj.iceIndexes.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.iceMultiplier!=null)
				{
					List<int>.Enumerator rows = obj.iceMultiplier.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.golden_wild_multipliers!=null)
				{
					List<int>.Enumerator rows = obj.golden_wild_multipliers.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.wild_indexes!=null)
				{
					List<int>.Enumerator rows = obj.wild_indexes.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.sticky_list!=null)
				{
					List<int>.Enumerator rows = obj.sticky_list.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.tournament_win != (long)0L) { ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
				ProtoWriter.WriteInt64(obj.tournament_win, dest); }
				if(obj.el_count != (int)0) { ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.el_count, dest); }
				if(obj.wild_times!=null)
				{
					List<int>.Enumerator rows = obj.wild_times.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(23, WireType.Variant, dest);
						ProtoWriter.WriteInt32(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.left_free_spin_num != (int)0) { ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.left_free_spin_num, dest); }
				// The bool is written only when true, as varint 1 under field 25. False produces
				// no bytes at all.
				if(obj.is_double_win != (bool)false) { ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(obj.is_double_win, dest); }
				if(obj.chip_bonus_spin_num != (int)0) { ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.chip_bonus_spin_num, dest); }
				if(obj.chip_bonus_left_spin_num != (int)0) { ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.chip_bonus_left_spin_num, dest); }
				// ChipInfo entries follow the same nested pattern as line_pay and bonusInfo: one
				// header with a length-delimited body per item, in list order.
				if(obj.chipInfo!=null)
				{
					List<global::ProtoMessage.ChipInfo>.Enumerator rows = obj.chipInfo.GetEnumerator();
				try { while(rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(28, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(rows.Current, dest);
						Write(rows.Current, dest);
						ProtoWriter.EndSubItem(token, dest);
				} } finally { rows.Dispose(); }}
				if(obj.chip_jackpot_win!=null)
				{
					List<long>.Enumerator rows = obj.chip_jackpot_win.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
						ProtoWriter.WriteInt64(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				if(obj.wild_multiplier != (int)0) { ProtoWriter.WriteFieldHeader(30, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.wild_multiplier, dest); }
				if(obj.jackpot_type != (int)0) { ProtoWriter.WriteFieldHeader(31, WireType.Variant, dest);
				ProtoWriter.WriteInt32(obj.jackpot_type, dest); }
				// After the known fields come any extension data the object carries, such as
				// fields captured by Read's fallback path. This lets a message that is read and
				// written again keep them.
				ProtoWriter.AppendExtensionData(obj, dest); }
		/// <summary>
		/// Fills obj in place if the caller supplies one; otherwise it creates the instance on the
		/// first field it handles. Repeated values are therefore appended to lists already present,
		/// and scalars overwrite.
		/// </summary>
		private static global::ProtoMessage.SpinResp Read(global::ProtoMessage.SpinResp obj, ProtoReader source) { int num;
			// ReadFieldHeader returns 0 at the end of the input or of the enclosing sub-item, and
			// that ends the loop. Every case ends in continue, so exactly one branch handles each
			// header.
			while((num = source.ReadFieldHeader()) > 0) {
			if(num == 1) {
				// The instance is created only when obj is still null, and NoteObject registers it
				// with the reader before any field is stored into it.
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				// When element already holds a list, decoded values are added after its existing
				// items rather than replacing them.
				List<int> list = obj.element;
				if(list == null) list = new List<int>();
				// A wire type other than length-delimited means the unpacked form, one value per
				// header. TryReadFieldHeader consumes the next header only if it repeats the same
				// field. For example, the run 1:3, 1:7, 5:2 adds 3 and 7 here and leaves field 5
				// for the outer loop.
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				// A length-delimited field 1 is the packed form: one header, then a byte length,
				// then back-to-back varints. HasSubValue stays true until those bytes are used up.
				// Write never produces this form, but Read accepts both.
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 3) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<global::ProtoMessage.LinePay> list = obj.line_pay;
				if(list == null) list = new List<global::ProtoMessage.LinePay>();
				int field = source.FieldNumber;
				// Each LinePay is bounded by StartSubItem and EndSubItem and decoded into a fresh
				// instance by passing null to its Read overload. Consecutive field-3 headers are
				// gathered in a single pass. There is no packed branch, because a nested message
				// is always length-delimited.
				do { SubItemToken token = ProtoReader.StartSubItem(source); global::ProtoMessage.LinePay item = Read((global::ProtoMessage.LinePay)null, source); ProtoReader.EndSubItem(token, source); list.Add(item); } while(source.TryReadFieldHeader(field));
				continue; }
			if(num == 4) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 // Scalars are plain assignments, so a repeated field keeps its last value. For example,
		 // field 4 sent as 100 and then 250 leaves win_sum at 250.
		 obj.win_sum = source.ReadInt64(); continue; }
			if(num == 5) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.scatter_win = source.ReadInt32(); continue; }
			if(num == 6) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.free_spin_num = source.ReadInt32(); continue; }
			if(num == 7) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.jackpot_line = source.ReadInt32(); continue; }
			if(num == 8) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.big_win = source.ReadInt32(); continue; }
			if(num == 10) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.strip_start_indexes;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 11) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.feature_mode = source.ReadInt32(); continue; }
			if(num == 12) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.bonus = source.ReadInt32(); continue; }
			if(num == 13) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<global::ProtoMessage.BonusInfo> list = obj.bonusInfo;
				if(list == null) list = new List<global::ProtoMessage.BonusInfo>();
				int field = source.FieldNumber;
				do { SubItemToken token = ProtoReader.StartSubItem(source); global::ProtoMessage.BonusInfo item = Read((global::ProtoMessage.BonusInfo)null, source); ProtoReader.EndSubItem(token, source); list.Add(item); } while(source.TryReadFieldHeader(field));
				continue; }
			if(num == 14) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<long> list = obj.jackpot_value;
				if(list == null) list = new List<long>();
				// Long lists decode with ReadInt64 in both the unpacked and the packed path,
				// matching WriteInt64 on the write side.
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt64()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt64());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 15) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.user_type = source.ReadInt32(); continue; }
			if(num == 16) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.iceIndexes;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 17) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.iceMultiplier;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 18) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.golden_wild_multipliers;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 19) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.wild_indexes;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 20) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.sticky_list;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 21) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.tournament_win = source.ReadInt64(); continue; }
			if(num == 22) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.el_count = source.ReadInt32(); continue; }
			if(num == 23) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<int> list = obj.wild_times;
				if(list == null) list = new List<int>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt32()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 24) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.left_free_spin_num = source.ReadInt32(); continue; }
			if(num == 25) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 // Write emits field 25 only for true, so when it is absent is_double_win stays as the
		 // instance holds it.
		 obj.is_double_win = source.ReadBoolean(); continue; }
			if(num == 26) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.chip_bonus_spin_num = source.ReadInt32(); continue; }
			if(num == 27) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.chip_bonus_left_spin_num = source.ReadInt32(); continue; }
			if(num == 28) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<global::ProtoMessage.ChipInfo> list = obj.chipInfo;
				if(list == null) list = new List<global::ProtoMessage.ChipInfo>();
				int field = source.FieldNumber;
				do { SubItemToken token = ProtoReader.StartSubItem(source); global::ProtoMessage.ChipInfo item = Read((global::ProtoMessage.ChipInfo)null, source); ProtoReader.EndSubItem(token, source); list.Add(item); } while(source.TryReadFieldHeader(field));
				continue; }
			if(num == 29) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<long> list = obj.chip_jackpot_win;
				if(list == null) list = new List<long>();
				if(source.WireType != WireType.String) { int field = source.FieldNumber; do list.Add(source.ReadInt64()); while(source.TryReadFieldHeader(field)); continue; }
				SubItemToken token = ProtoReader.StartSubItem(source);
				while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt64());
				ProtoReader.EndSubItem(token, source);
				continue; }
			if(num == 30) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.wild_multiplier = source.ReadInt32(); continue; }
			if(num == 31) {
				if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		 obj.jackpot_type = source.ReadInt32(); continue; }
			// Any field number without a case reaches this point, for example 9 or anything above
			// 31. The instance is created first, so AppendExtensionData has a target, and that
			// call moves the reader past the field's payload so the loop can go on.
			if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		source.AppendExtensionData(obj); }
			// For a zero-length input, ReadFieldHeader returns 0 at once and this line makes an
			// empty SpinResp. The method therefore never returns null.
			if(obj == null){ global::ProtoMessage.SpinResp ___new_obj = new global::ProtoMessage.SpinResp();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		return obj; }

		/// <summary>
		/// Applies the same exact-type check as SpinResp, then writes the two repeated string
		/// fields, each string as its own length-delimited entry.
		/// </summary>
		private static void Write(global::ProtoMessage.StripInfo obj, ProtoWriter dest) { if(obj.GetType() != typeof(global::ProtoMessage.StripInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.StripInfo), obj.GetType());
			if(obj.strip!=null)
			{
				List<string>.Enumerator rows = obj.strip.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						// For example, strip ["A", "B"] becomes header 1 with "A", then header 1
						// with "B". Strings cannot be packed, so every item needs its own header.
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						ProtoWriter.WriteString(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}
			}
			// novice_strip goes out after all of strip, which keeps field numbers ascending. An
			// empty or null list writes no field-2 header.
			if(obj.novice_strip!=null)
			{
				List<string>.Enumerator rows = obj.novice_strip.GetEnumerator();
				try
				{
					while (rows.MoveNext()) {
						ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
						ProtoWriter.WriteString(rows.Current, dest);
					}
				}
				finally
				{
					rows.Dispose();
				}}
				// Writes back any extension data held by the StripInfo, for example unknown fields
				// gathered by its Read fallback.
				ProtoWriter.AppendExtensionData(obj, dest); }
		/// <summary>
		/// Like the SpinResp reader, it fills a supplied instance or creates one when first needed,
		/// and returns it once ReadFieldHeader reports no more fields.
		/// </summary>
		private static global::ProtoMessage.StripInfo Read(global::ProtoMessage.StripInfo obj, ProtoReader source) { int num;
			while((num = source.ReadFieldHeader()) > 0) {
			if(num == 1) {
				if(obj == null){ global::ProtoMessage.StripInfo ___new_obj = new global::ProtoMessage.StripInfo();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<string> list = obj.strip;
				if(list == null) list = new List<string>();
				int field = source.FieldNumber;
				// Each string carries its own length, so there is no packed branch. Consecutive
				// field-1 entries are read in order, and the loop stops when the next header
				// belongs to another field.
				do list.Add(source.ReadString()); while(source.TryReadFieldHeader(field));
				continue; }
			if(num == 2) {
				if(obj == null){ global::ProtoMessage.StripInfo ___new_obj = new global::ProtoMessage.StripInfo();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
				List<string> list = obj.novice_strip;
				if(list == null) list = new List<string>();
				int field = source.FieldNumber;
				do list.Add(source.ReadString()); while(source.TryReadFieldHeader(field));
				continue; }
			// Any field number other than 1 or 2 goes to the instance's extension data. The
			// instance is created first, so the call has an object to attach to.
			if(obj == null){ global::ProtoMessage.StripInfo ___new_obj = new global::ProtoMessage.StripInfo();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		source.AppendExtensionData(obj); }
			// Input with no fields still returns a new, empty StripInfo rather than null.
			if(obj == null){ global::ProtoMessage.StripInfo ___new_obj = new global::ProtoMessage.StripInfo();ProtoReader.NoteObject(___new_obj, source);obj=___new_obj;}
		return obj; }

}
