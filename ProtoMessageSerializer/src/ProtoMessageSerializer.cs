/*
 * Static Write and Read pairs encode and decode each message class in the protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader. Write emits a field header and value only
 * for fields that differ from their default, then re-emits any unknown fields kept on the object.
 * Read loops over field headers, creates the target object on first need, assigns by field number
 * and stores unrecognised fields as extension data. BetConfig nests BetOption messages, so its
 * Write and Read call the BetOption overloads inside StartSubItem/EndSubItem brackets.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoMessage;
public sealed partial class ProtoMessageSerializer : ProtoBuf.Meta.TypeModel
{
/// <summary>
/// Fields 1 to 8 are written in ascending number order, and any that hold zero or false are left
/// out. A reader then sees the field as absent and keeps the default, so the value still
/// round-trips. Example: commond=0 and room_id=5 produce only field 2, which is the header byte
/// 0x10 ((2&lt;&lt;3)|0 for Variant) followed by 0x05.
/// </summary>
private static void Write(AnalysisLogReq a, ProtoWriter b)
		{
			// The exact-type check rejects derived instances, because this method writes only
			// AnalysisLogReq's own fields and any extra subclass state would otherwise be dropped
			// without notice.
			if(a.GetType()!=typeof(AnalysisLogReq))
			{ ThrowUnexpectedSubtype(typeof(AnalysisLogReq), a.GetType()); }
if(a.commond!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.commond, b);
}
if(a.room_id!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.room_id, b);
}
if(a.pro_mutli!=default(System.Double))
{
	ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed64, b);
	ProtoWriter.WriteDouble(a.pro_mutli, b);
}
if(a.item_id!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.item_id, b);
}
if(a.entrance!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.entrance, b);
}
if(a.is_auto_spin!=default(System.Boolean))
{
	ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteBoolean(a.is_auto_spin, b);
}
// A long written as Variant uses 1 to 10 bytes. Negative values take the full ten bytes in the
// protobuf int64 encoding, and that also applies to negative int32 fields written as Variant.
if(a.long_time!=default(System.Int64))
{
	ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt64(a.long_time, b);
}
if(a.bet!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.bet, b);
}
// This call writes back the raw bytes that Read stored for field numbers it did not recognise, so
// those fields survive a read-then-write pass unchanged.
ProtoWriter.AppendExtensionData(a, b);
		}
		/// <summary>
		/// Passing null builds a new object, while passing an existing instance merges the incoming
		/// fields into it. The loop ends when ReadFieldHeader returns 0, which marks the end of the
		/// stream or of the current sub-item.
		/// </summary>
		private static AnalysisLogReq Read(AnalysisLogReq a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	// The object is created only when the first field arrives. NoteObject registers the new
	// instance with the reader so protobuf-net's object tracking can see it.
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	// Each case overwrites its field, so if a field number repeats in the input, the last
	// occurrence wins.
	a.commond=b.ReadInt32();
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.room_id=b.ReadInt32();
continue;
			case 3:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.pro_mutli=b.ReadDouble();
continue;
			case 4:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.item_id=b.ReadInt32();
continue;
			case 5:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.entrance=b.ReadInt32();
continue;
			case 6:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.is_auto_spin=b.ReadBoolean();
continue;
			case 7:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.long_time=b.ReadInt64();
continue;
			case 8:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	a.bet=b.ReadInt32();
continue;
	}
	// An unmatched field number leaves the switch without hitting a continue. AppendExtensionData
	// then reads that field's payload into the object's extension data. Without this call the
	// reader would still be positioned inside the unread field when the next header is requested.
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
	b.AppendExtensionData(a);
	}
		// If the input has no fields at all, a fresh default instance is still created and
		// returned, so a null argument never comes back as null.
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new AnalysisLogReq(), b); }
		return a;
		}
/// <summary>
/// BankruptReq has a single bool field. False is the default and is omitted, so an all-false
/// message encodes to zero bytes plus any extension data.
/// </summary>
private static void Write(BankruptReq a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BankruptReq))
			{ ThrowUnexpectedSubtype(typeof(BankruptReq), a.GetType()); }
if(a.is_absolute_bankrupt!=default(System.Boolean))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteBoolean(a.is_absolute_bankrupt, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static BankruptReq Read(BankruptReq a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BankruptReq(), b); }
	a.is_absolute_bankrupt=b.ReadBoolean();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BankruptReq(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BankruptReq(), b); }
		return a;
		}
private static void Write(BannerInfo a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BannerInfo))
			{ ThrowUnexpectedSubtype(typeof(BannerInfo), a.GetType()); }
// Strings are skipped when null or empty, so both cases reach the reader as an absent field. The
// field then keeps whatever value the target instance already holds.
if(a.url!=null && a.url!="")
{
	// WireType.String is protobuf's length-delimited type, meaning a varint length followed by the
	// UTF-8 bytes.
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
	ProtoWriter.WriteString(a.url, b);
}
if(a.type!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.type, b);
}
if(a.machine_id!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.machine_id, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static BannerInfo Read(BannerInfo a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BannerInfo(), b); }
	{
	// The null check keeps the existing value on the instance instead of overwriting it with null.
	string newString=b.ReadString(); 
	if(newString!=null) {a.url=newString;}
	}
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BannerInfo(), b); }
	a.type=b.ReadInt32();
continue;
			case 3:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BannerInfo(), b); }
	a.machine_id=b.ReadInt32();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BannerInfo(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BannerInfo(), b); }
		return a;
		}
private static void Write(BetConfig a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BetConfig))
			{ ThrowUnexpectedSubtype(typeof(BetConfig), a.GetType()); }
// The repeated field is written unpacked, with one field-3 header per element. A null list and an
// empty list both produce no output.
if(a.bet_option!=null)
{
	for(int i=0;i < a.bet_option.Count; i++)
	{
		ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
		// StartSubItem opens a length-delimited region for the nested message, and EndSubItem
		// fills in its length after the nested Write returns. Tokens must be closed in the same
		// nesting order they were opened.
		SubItemToken spk=ProtoWriter.StartSubItem(a.bet_option[i], b);
	Write(a.bet_option[i], b);
		ProtoWriter.EndSubItem(spk, b); 
	}
}
if(a.default_bet!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.default_bet, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static BetConfig Read(BetConfig a, ProtoReader b)
		{
			int fieldNumber; 
	// This holds the current field number, so the do/while can consume a run of consecutive
	// field-3 elements without going back through the outer switch.
	int b_field_number_sav;
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 3:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetConfig(), b); }
		// When bet_option is already populated, new elements are appended to the existing list.
		// Merging into an existing BetConfig therefore adds options rather than replacing them.
		List<BetOption> options=a.bet_option;
		if(options==null) { options=new List<BetOption>(); }
		b_field_number_sav=b.FieldNumber;
		do
		{
			SubItemToken token=ProtoReader.StartSubItem(b);
			// Each element is read into a new BetOption. An empty sub-message still yields a
			// default instance, because Read creates one when no fields arrive.
			BetOption option=Read((BetOption)null, b);
			ProtoReader.EndSubItem(token, b);
			options.Add(option);
		}
		while(b.TryReadFieldHeader(b_field_number_sav));
continue;
			case 4:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetConfig(), b); }
	// default_bet is stored as sent. Nothing here checks that it matches any bet in bet_option.
	a.default_bet=b.ReadInt32();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetConfig(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetConfig(), b); }
		return a;
		}
/// <summary>
/// BetOption is written both on its own and as an element of BetConfig.bet_option. When nested, the
/// caller supplies the surrounding length prefix.
/// </summary>
private static void Write(BetOption a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BetOption))
			{ ThrowUnexpectedSubtype(typeof(BetOption), a.GetType()); }
if(a.bet!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.bet, b);
}
if(a.level!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.level, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static BetOption Read(BetOption a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetOption(), b); }
	a.bet=b.ReadInt32();
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetOption(), b); }
	a.level=b.ReadInt32();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetOption(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BetOption(), b); }
		return a;
		}
/// <summary>
/// Three string fields and two integer fields follow the same omit-if-default rule. user_id is a
/// long written as Variant.
/// </summary>
private static void Write(BigWinBroadcastResp a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BigWinBroadcastResp))
			{ ThrowUnexpectedSubtype(typeof(BigWinBroadcastResp), a.GetType()); }
if(a.avatar!=null && a.avatar!="")
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
	ProtoWriter.WriteString(a.avatar, b);
}
if(a.user_name!=null && a.user_name!="")
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
	ProtoWriter.WriteString(a.user_name, b);
}
if(a.win!=null && a.win!="")
{
	ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
	ProtoWriter.WriteString(a.win, b);
}
if(a.machine!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.machine, b);
}
if(a.user_id!=default(System.Int64))
{
	ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt64(a.user_id, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		/// <summary>
		/// String cases are wrapped in their own blocks so each can declare a local named
		/// newString.
		/// </summary>
		private static BigWinBroadcastResp Read(BigWinBroadcastResp a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
	{
	string newString=b.ReadString(); 
	if(newString!=null) {a.avatar=newString;}
	}
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
	{
	string newString=b.ReadString(); 
	if(newString!=null) {a.user_name=newString;}
	}
continue;
			case 3:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
	{
	string newString=b.ReadString(); 
	if(newString!=null) {a.win=newString;}
	}
continue;
			case 4:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
	a.machine=b.ReadInt32();
continue;
			case 5:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
	a.user_id=b.ReadInt64();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BigWinBroadcastResp(), b); }
		return a;
		}
/// <summary>
/// The two int fields use Variant encoding, so small non-negative values take a single byte each.
/// </summary>
private static void Write(BonusInfo a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BonusInfo))
			{ ThrowUnexpectedSubtype(typeof(BonusInfo), a.GetType()); }
if(a.index!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.index, b);
}
if(a.multiple!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.multiple, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static BonusInfo Read(BonusInfo a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusInfo(), b); }
	a.index=b.ReadInt32();
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusInfo(), b); }
	a.multiple=b.ReadInt32();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusInfo(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusInfo(), b); }
		return a;
		}
private static void Write(BonusLeftTimeResp a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(BonusLeftTimeResp))
			{ ThrowUnexpectedSubtype(typeof(BonusLeftTimeResp), a.GetType()); }
// Both remaining-time values are longs. A value of zero is omitted and reads back as zero on a new
// instance.
if(a.daily_left_time!=default(System.Int64))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt64(a.daily_left_time, b);
}
if(a.hourly_left_time!=default(System.Int64))
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt64(a.hourly_left_time, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static BonusLeftTimeResp Read(BonusLeftTimeResp a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusLeftTimeResp(), b); }
	a.daily_left_time=b.ReadInt64();
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusLeftTimeResp(), b); }
	a.hourly_left_time=b.ReadInt64();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusLeftTimeResp(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new BonusLeftTimeResp(), b); }
		return a;
		}
/// <summary>
/// jackpot_win is a long while position and mul are ints, so the Read cases must use ReadInt64 and
/// ReadInt32 to match.
/// </summary>
private static void Write(ChipInfo a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(ChipInfo))
			{ ThrowUnexpectedSubtype(typeof(ChipInfo), a.GetType()); }
if(a.position!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.position, b);
}
if(a.mul!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.mul, b);
}
if(a.jackpot_win!=default(System.Int64))
{
	ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt64(a.jackpot_win, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static ChipInfo Read(ChipInfo a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ChipInfo(), b); }
	a.position=b.ReadInt32();
continue;
			case 2:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ChipInfo(), b); }
	a.mul=b.ReadInt32();
continue;
			case 3:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ChipInfo(), b); }
	a.jackpot_win=b.ReadInt64();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ChipInfo(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ChipInfo(), b); }
		return a;
		}
/// <summary>
/// id is the only field, so a zero id encodes to nothing beyond any extension data.
/// </summary>
private static void Write(ClaimChallengePrizeReq a, ProtoWriter b)
		{
			if(a.GetType()!=typeof(ClaimChallengePrizeReq))
			{ ThrowUnexpectedSubtype(typeof(ClaimChallengePrizeReq), a.GetType()); }
if(a.id!=default(System.Int32))
{
	ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
	ProtoWriter.WriteInt32(a.id, b);
}
ProtoWriter.AppendExtensionData(a, b);
		}
		private static ClaimChallengePrizeReq Read(ClaimChallengePrizeReq a, ProtoReader b)
		{
			int fieldNumber; 
while((fieldNumber = b.ReadFieldHeader()) > 0) 
{
	switch(fieldNumber)
	{
			case 1:
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ClaimChallengePrizeReq(), b); }
	a.id=b.ReadInt32();
continue;
	}
	if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ClaimChallengePrizeReq(), b); }
	b.AppendExtensionData(a);
	}
		if(a == null) { global::ProtoBuf.ProtoReader.NoteObject(a = new ClaimChallengePrizeReq(), b); }
		return a;
		}
/// <summary>
/// Because the field is static readonly, it can be assigned only by a static initializer or the
/// static constructor of this class. The dictionary it refers to can still be changed.
/// </summary>
static readonly Dictionary<Type,int> knownTypes;
}
