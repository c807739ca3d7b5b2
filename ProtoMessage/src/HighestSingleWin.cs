/*
 * Declares a protobuf-net contract with five optional fields: strings at tags 1 and 4 and integers
 * at tags 2, 3 and 5. DoubleSingleWinResp uses it as the element type of its repeated list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HighestSingleWin")]
    public class HighestSingleWin : global::ProtoBuf.IExtensible
    {
        private string _user_name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// Unlike the string win in BigWinBroadcastResp, this win is a 64-bit varint. A value of 0
        /// is not written and reads back as 0.
        /// </summary>
        private long _win = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long win
        {
            get { return _win; }
            set { _win = value; }
        }
        private int _machine = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"machine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int machine
        {
            get { return _machine; }
            set { _machine = value; }
        }
        /// <summary>
        /// avatar is tag 4 even though it is declared after machine at tag 3. protobuf-net writes
        /// fields in tag order, so member placement here changes nothing on the wire.
        /// </summary>
        private string _avatar = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        /// <summary>
        /// user_id at tag 5 is a long. Negative values still encode, but they take ten bytes
        /// because TwosComplement does not zigzag.
        /// </summary>
        private long _user_id = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        /// <summary>
        /// Preserves undeclared tags so that the message round-trips without loss.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
