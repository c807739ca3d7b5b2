/*
 * Converts three protocol-buffer message types to and from the wire format inside a TypeModel
 * subclass: it reads JoinZoneResp, writes and reads LinePay, and writes LoginReq. Each Read method
 * pulls field headers from a ProtoReader until the current message or sub-message ends, dispatches
 * on the field number, creates the target object the first time it is needed, and stores fields it
 * does not recognise as extension data. Each Write method rejects subclasses, emits non-default
 * fields in ascending field-number order through a ProtoWriter, and finally appends any extension
 * data the instance holds. Nested messages are decoded by calling the matching Read overload
 * between StartSubItem and EndSubItem, which bound the reader to the sub-message's length.
 */
using System;
using global::System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoMessageSerializer : TypeModel {
  /// <summary>
  /// Deserialises a JoinZoneResp, merging into instance when one is passed and otherwise building a
  /// new one; the return value is never null. Scalar cases simply assign, so when a scalar field
  /// occurs more than once on the wire the last occurrence wins, matching protobuf merge semantics.
  /// </summary>
  private static global::ProtoMessage.JoinZoneResp Read(global::ProtoMessage.JoinZoneResp instance, ProtoReader reader)
  {
    int field;
    // ReadFieldHeader yields the next field number, or 0 once the current message or sub-item is
    // exhausted, which ends the loop; every case ends in continue, so control only leaves the
    // switch through the loop condition.
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
        case 1: {
          // Every case repeats this lazy creation, so a caller passing null gets an object as soon
          // as the first field arrives, whichever field that is.
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // When the instance already holds a list, decoded entries are appended to it rather than
          // replacing it, so a merge keeps items that were already there.
          List<global::ProtoMessage.MachineInfo> list = instance.machine_info;
          if(list == null)
            list = new List<global::ProtoMessage.MachineInfo>();
          // Captures the field number so the loop below keeps going only while the next header
          // repeats it; TryReadFieldHeader consumes a matching header and returns true, otherwise
          // it leaves the header for ReadFieldHeader in the outer loop. Three consecutive field-1
          // entries therefore run the body three times.
          int num___ = reader.FieldNumber;
          do {
            List<global::ProtoMessage.MachineInfo> __dst = list;
            // Each MachineInfo is a length-delimited sub-message: StartSubItem reads its length
            // and limits the reader to it, the nested Read stops at that limit, and EndSubItem
            // checks that the bytes were consumed and restores the outer limit. The token must be
            // handed back to the matching EndSubItem.
            SubItemToken __arrayToken = ProtoReader.StartSubItem(reader);
            // Passing null makes the nested Read build a fresh MachineInfo for every entry instead
            // of merging successive entries into one object.
            global::ProtoMessage.MachineInfo __item = Read((global::ProtoMessage.MachineInfo)null, reader);
            ProtoReader.EndSubItem(__arrayToken, reader);
            __dst.Add(__item);
          } while(reader.TryReadFieldHeader(num___));
          
          continue;
        }
        case 3: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          List<int> list = instance.daily_bonus;
          if(list == null)
            list = new List<int>();
          // Repeated ints may arrive either unpacked, one varint per header, or packed, as a
          // single length-delimited block; the wire type of the current header picks the branch,
          // so both encodings are accepted for field 3.
          if(reader.WireType != WireType.String)
          {
            // Unpacked form: for the bytes 18 05 18 07 (field 3 with values 5 and 7) the first
            // value is read here, then TryReadFieldHeader consumes the second 0x18 header and the
            // loop adds 7.
            int num___ = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            } while(reader.TryReadFieldHeader(num___));
            
          }
          else
          {
            // Packed form: for the bytes 1A 02 05 07 the sub-item spans two bytes, HasSubValue
            // returns true twice so 5 and 7 are added, then false at the limit, and EndSubItem
            // restores the outer limit.
            SubItemToken __pts = ProtoReader.StartSubItem(reader);
            while(ProtoReader.HasSubValue(WireType.Variant, reader))
              list.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(__pts, reader);
          }
          continue;
        }
        case 4: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.hourly_bonus_cycle = num__;
          
          continue;
        }
        case 5: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.hourly_bonus_left_time = num___;
          
          continue;
        }
        case 6: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.hourly_bonus = num__;
          
          continue;
        }
        case 7: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // The existing user_info is handed to the nested Read, so a second occurrence of field 7
          // merges into the same UserInfo object; when it is null, the nested Read creates one.
          global::ProtoMessage.UserInfo __type = instance.user_info;
          SubItemToken __pts = ProtoReader.StartSubItem(reader);
          global::ProtoMessage.UserInfo __subValue = Read(__type, reader);
          ProtoReader.EndSubItem(__pts, reader);
          // Only a non-null result is stored, so this branch never clears a user_info that is
          // already set.
          if(__subValue != null) instance.user_info = __subValue;
          
          continue;
        }
        case 8: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.daily_bonus_left_time = num___;
          
          continue;
        }
        case 9: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // Uses the same packed/unpacked handling as field 3, applied to hourly_bonus_list; field
          // 32 below follows the same pattern for user_rated_machines.
          List<int> list = instance.hourly_bonus_list;
          if(list == null)
            list = new List<int>();
          if(reader.WireType != WireType.String)
          {
            int num___ = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            } while(reader.TryReadFieldHeader(num___));
            
          }
          else
          {
            SubItemToken __pts = ProtoReader.StartSubItem(reader);
            while(ProtoReader.HasSubValue(WireType.Variant, reader))
              list.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(__pts, reader);
          }
          continue;
        }
        case 10: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.chips = num___;
          
          continue;
        }
        case 11: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.exp = num__;
          
          continue;
        }
        case 12: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.need_exp = num__;
          
          continue;
        }
        case 13: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.game_level = num__;
          
          continue;
        }
        case 14: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.hourly_bonus_count = num__;
          
          continue;
        }
        case 15: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.vedio_bonus_left_time = num__;
          
          continue;
        }
        case 16: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.bankrupt_bonus_left_time = num__;
          
          continue;
        }
        case 17: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.facebook_binding_bonus = num__;
          
          continue;
        }
        case 18: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.bankrupt_bonus = num__;
          
          continue;
        }
        case 19: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // Only a non-null result is assigned, so an empty string on the wire still replaces the
          // current email, while a null result leaves the existing value as it was.
          string str__ = reader.ReadString();
          if(str__ != null) instance.email = str__;
          
          continue;
        }
        case 20: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          string str__ = reader.ReadString();
          if(str__ != null) instance.sns_user_id = str__;
          
          continue;
        }
        case 21: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          bool val__ = reader.ReadBoolean();
          instance.is_new_user = val__;
          
          continue;
        }
        case 22: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.rate_bonus = num__;
          
          continue;
        }
        case 23: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.email_bonus = num__;
          
          continue;
        }
        case 24: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.vedio_bonus = num__;
          
          continue;
        }
        case 25: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          bool val__ = reader.ReadBoolean();
          instance.FB_event_open = val__;
          
          continue;
        }
        case 26: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.vedio_bonus_left_count = num___;
          
          continue;
        }
        case 27: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.promotion_ads_count = num__;
          
          continue;
        }
        case 28: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.word_puzzle_left_time = num___;
          
          continue;
        }
        case 29: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.sys_version = num__;
          
          continue;
        }
        case 30: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.winner_challenge_left_time = num___;
          
          continue;
        }
        case 31: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.challenge_left_time = num___;
          
          continue;
        }
        case 32: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          List<int> list = instance.user_rated_machines;
          if(list == null)
            list = new List<int>();
          if(reader.WireType != WireType.String)
          {
            int num___ = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            } while(reader.TryReadFieldHeader(num___));
            
          }
          else
          {
            SubItemToken __pts = ProtoReader.StartSubItem(reader);
            while(ProtoReader.HasSubValue(WireType.Variant, reader))
              list.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(__pts, reader);
          }
          continue;
        }
        case 33: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.hourly_bonus_double_left_time = num___;
          
          continue;
        }
        case 34: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.free_gift_lottery_left_time = num___;
          
          continue;
        }
        case 35: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          bool val__ = reader.ReadBoolean();
          instance.is_collect_lottery = val__;
          
          continue;
        }
        case 36: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.copper_num = num___;
          
          continue;
        }
        case 37: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.silver_num = num___;
          
          continue;
        }
        case 38: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.gold_num = num___;
          
          continue;
        }
        case 39: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          bool val__ = reader.ReadBoolean();
          instance.is_lottery = val__;
          
          continue;
        }
        case 40: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.holiday_gift_left_time = num___;
          
          continue;
        }
        case 41: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          string str__ = reader.ReadString();
          if(str__ != null) instance.holiday_gift_url = str__;
          
          continue;
        }
        case 42: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.holiday_gift_model = num__;
          
          continue;
        }
        case 43: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // Banner entries follow the same pattern as field 1: one length-delimited sub-message
          // per occurrence, each decoded into a new BannerInfo and appended.
          List<global::ProtoMessage.BannerInfo> list = instance.banner_info;
          if(list == null)
            list = new List<global::ProtoMessage.BannerInfo>();
          int num___ = reader.FieldNumber;
          do {
            List<global::ProtoMessage.BannerInfo> __dst = list;
            SubItemToken __arrayToken = ProtoReader.StartSubItem(reader);
            global::ProtoMessage.BannerInfo __item = Read((global::ProtoMessage.BannerInfo)null, reader);
            ProtoReader.EndSubItem(__arrayToken, reader);
            __dst.Add(__item);
          } while(reader.TryReadFieldHeader(num___));
          
          continue;
        }
        case 44: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.continue_days = num__;
          
          continue;
        }
        case 45: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // Field 45 is read as a double, which occupies eight fixed bytes on the wire rather than
          // a varint.
          double num__ = reader.ReadDouble();
          instance.holiday_price = num__;
          
          continue;
        }
        case 46: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.holiday_interval_days = num__;
          
          continue;
        }
        case 47: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.guide_machine_id = num__;
          
          continue;
        }
        case 48: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          string str__ = reader.ReadString();
          if(str__ != null) instance.guide_machine_url = str__;
          
          continue;
        }
        case 49: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          long num___ = reader.ReadInt64();
          instance.tournament_left_time = num___;
          
          continue;
        }
        case 50: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          bool val__ = reader.ReadBoolean();
          instance.isRedeem = val__;
          
          continue;
        }
        case 51: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.broken_left = num__;
          
          continue;
        }
        case 52: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          bool val__ = reader.ReadBoolean();
          instance.exchange_first_machine = val__;
          
          continue;
        }
        // Any field number without a case lands here, including field 2, which this switch does
        // not handle, and any number above 52.
        default: {
          if((object)instance == null)
          {
            global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          // The field's content is stored in the instance's extension data instead of being
          // skipped; the cast requires JoinZoneResp to implement IExtensible.
          reader.AppendExtensionData((IExtensible)instance);
          continue;
        }
      }
    // Reached with a null instance only when no field was read at all, for example a zero-length
    // sub-message, so callers still receive an empty JoinZoneResp rather than null.
    if((object)instance == null)
    {
      global::ProtoMessage.JoinZoneResp __newInstance = new global::ProtoMessage.JoinZoneResp();
      ProtoReader.NoteObject(__newInstance, reader);
      instance = __newInstance;
    }
    
    return instance;
  }
  /// <summary>
  /// Serialises a LinePay as up to four fields. A null instance throws at the GetType call before
  /// anything is written.
  /// </summary>
  private static void Write(global::ProtoMessage.LinePay instance, ProtoWriter writer)
  {
    // Only an exact LinePay is accepted; an instance of a subclass makes ThrowUnexpectedSubtype
    // raise before any bytes are written.
    if(((object)instance).GetType() != typeof(global::ProtoMessage.LinePay))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.LinePay), ((object)instance).GetType());
    
    {
      int val = instance.type;
      // Zero is the protobuf default and is omitted, so the receiver keeps its own initial value
      // for type; a type of 3 is written as the bytes 08 03, while 0 produces nothing.
      if(val != (int)0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(val, writer);
      }
    }
    {
      double val = instance.value;
      // This is floating-point equality: -0.0 equals 0.0 and is skipped, while NaN compares
      // unequal and is written. A written value uses wire type Fixed64, so tag 0x11 is followed by
      // eight bytes.
      if(val != (double)0.0)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, writer);
        ProtoWriter.WriteDouble(val, writer);
      }
    }
    {
      int val = instance.index;
      if(val != (int)0)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(val, writer);
      }
    }
    {
      // Multipliers are written unpacked, with a separate field-4 header per element, so [2, 5]
      // becomes 20 02 20 05; a null or empty list writes nothing.
      List<int> list = instance.multipliers;
      if(list != null)
      {
        using(List<int>.Enumerator en = list.GetEnumerator())
          while(en.MoveNext())
          {
            int item = en.Current;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(item, writer);
          }
      }
    }
    // Runs after the known fields, so any stored unknown fields follow field 4 in the output; the
    // cast requires LinePay to implement IExtensible.
    ProtoWriter.AppendExtensionData((IExtensible)instance, writer);
  }
  /// <summary>
  /// Mirrors the Write above field for field, with the same lazy creation, last-value-wins
  /// assignment, extension handling and non-null result as the JoinZoneResp reader.
  /// </summary>
  private static global::ProtoMessage.LinePay Read(global::ProtoMessage.LinePay instance, ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
        case 1: {
          if((object)instance == null)
          {
            global::ProtoMessage.LinePay __newInstance = new global::ProtoMessage.LinePay();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.type = num__;
          
          continue;
        }
        case 2: {
          if((object)instance == null)
          {
            global::ProtoMessage.LinePay __newInstance = new global::ProtoMessage.LinePay();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          double num__ = reader.ReadDouble();
          instance.value = num__;
          
          continue;
        }
        case 3: {
          if((object)instance == null)
          {
            global::ProtoMessage.LinePay __newInstance = new global::ProtoMessage.LinePay();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          int num__ = reader.ReadInt32();
          instance.index = num__;
          
          continue;
        }
        case 4: {
          if((object)instance == null)
          {
            global::ProtoMessage.LinePay __newInstance = new global::ProtoMessage.LinePay();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          List<int> list = instance.multipliers;
          if(list == null)
            list = new List<int>();
          // Both encodings of field 4 are accepted; because the Write above emits the unpacked
          // form, its own output always takes the non-String branch.
          if(reader.WireType != WireType.String)
          {
            int num___ = reader.FieldNumber;
            do {
              list.Add(reader.ReadInt32());
            } while(reader.TryReadFieldHeader(num___));
            
          }
          else
          {
            SubItemToken __pts = ProtoReader.StartSubItem(reader);
            while(ProtoReader.HasSubValue(WireType.Variant, reader))
              list.Add(reader.ReadInt32());
            ProtoReader.EndSubItem(__pts, reader);
          }
          continue;
        }
        default: {
          if((object)instance == null)
          {
            global::ProtoMessage.LinePay __newInstance = new global::ProtoMessage.LinePay();
            ProtoReader.NoteObject(__newInstance, reader);
            instance = __newInstance;
          }
          reader.AppendExtensionData((IExtensible)instance);
          continue;
        }
      }
    if((object)instance == null)
    {
      global::ProtoMessage.LinePay __newInstance = new global::ProtoMessage.LinePay();
      ProtoReader.NoteObject(__newInstance, reader);
      instance = __newInstance;
    }
    
    return instance;
  }
  /// <summary>
  /// Serialises a LoginReq made of three int fields and nine string fields, each omitted when at
  /// its default. A null instance throws at GetType, and a subclass instance is rejected just as in
  /// the LinePay writer.
  /// </summary>
  private static void Write(global::ProtoMessage.LoginReq instance, ProtoWriter writer)
  {
    if(((object)instance).GetType() != typeof(global::ProtoMessage.LoginReq))
      TypeModel.ThrowUnexpectedSubtype(typeof(global::ProtoMessage.LoginReq), ((object)instance).GetType());
    
    {
      // Fields are written in ascending number order, from 1 to 12, each inside its own block so
      // the local name val can be reused.
      int val = instance.user_type;
      if(val != (int)0)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(val, writer);
      }
    }
    {
      int val = instance.platform;
      if(val != (int)0)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(val, writer);
      }
    }
    {
      string val = instance.device_id;
      // Null and the empty string are both treated as absent, so a receiver sees the same bytes
      // for an empty device_id as for a missing one; the (object) cast makes the null test a plain
      // reference comparison.
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        // WriteString emits a length prefix followed by the UTF-8 bytes; a device_id of "ab" comes
        // out as 1A 02 61 62.
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.name;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.avatar;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.sns_user_id;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      // utc_offset goes through WriteInt32, so a negative value such as -5 is sign-extended to a
      // ten-byte varint, while 0 is left out entirely.
      int val = instance.utc_offset;
      if(val != (int)0)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(val, writer);
      }
    }
    {
      string val = instance.email;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.country;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.version;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.app_id;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    {
      string val = instance.device;
      if((object)val != null && val != "")
      {
        ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
        ProtoWriter.WriteString(val, writer);
      }
    }
    // Any extension data the instance holds is emitted after field 12; the cast requires LoginReq
    // to implement IExtensible.
    ProtoWriter.AppendExtensionData((IExtensible)instance, writer);
  }
}
