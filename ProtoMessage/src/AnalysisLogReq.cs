/*
 * Declares a protobuf-net contract named AnalysisLogReq with eight optional scalar fields at tags
 * 1 through 8. Each field is backed by a private field that starts at its type's default. When the
 * message is written, each property goes under its tag, and only values that differ from the
 * declared default are put on the wire. When a new instance is read, any tag that is missing keeps
 * that default. Tags the class does not declare are kept through the IExtensible hook at the end.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnalysisLogReq")]
    public class AnalysisLogReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The backing fields are grouped at the top. Their declaration order has no effect on the
        /// wire format, where only the ProtoMember tag numbers count.
        /// </summary>
        private int _commond = default(int);
        private int _room_id = default(int);
        private double _pro_mutli = default(double);
        private int _item_id = default(int);
        private int _entrance = default(int);
        private bool _is_auto_spin = default(bool);
        private long _long_time = default(long);
        private int _bet = default(int);
        /// <summary>
        /// The tag number is the field's identity on the wire. Renumbering or reusing a tag breaks
        /// peers built on the old numbering, while renaming the property does not. TwosComplement
        /// writes a plain varint rather than a zigzag one, so a negative int costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"commond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int commond
        {
            get { return _commond; }
            set { _commond = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int room_id
        {
            get { return _room_id; }
            set { _room_id = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pro_mutli", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double pro_mutli
        {
            get { return _pro_mutli; }
            set { _pro_mutli = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"entrance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int entrance
        {
            get { return _entrance; }
            set { _entrance = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"is_auto_spin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_auto_spin
        {
            get { return _is_auto_spin; }
            set { _is_auto_spin = value; }
        }
        /// <summary>
        /// long_time is a 64-bit varint at tag 7. Because its DefaultValue is 0, a zero is left off
        /// the wire and still reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"long_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long long_time
        {
            get { return _long_time; }
            set { _long_time = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bet
        {
            get { return _bet; }
            set { _bet = value; }
        }
        /// <summary>
        /// Holds the bytes of any tag this class does not map, so such fields survive a
        /// read-then-write round trip. GetExtensionObject creates this object lazily, and only when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
