/*
 * Declares a protobuf-net contract with five optional fields: strings at tags 1 to 3 and integers
 * at tags 4 and 5. Each property reads and writes its own backing field with no checks. Empty
 * strings and zeros match the declared defaults, so they are not written.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BigWinBroadcastResp")]
    public class BigWinBroadcastResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as the empty string, so a reader that never sees tag 1 still gets "" rather than
        /// null. A null assigned here is skipped when the message is written.
        /// </summary>
        private string _avatar = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private string _user_name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// win is declared as a string rather than a number, so its text travels as is, with no
        /// numeric parsing on either side.
        /// </summary>
        private string _win = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string win
        {
            get { return _win; }
            set { _win = value; }
        }
        private int _machine = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"machine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int machine
        {
            get { return _machine; }
            set { _machine = value; }
        }
        /// <summary>
        /// user_id is a 64-bit varint at tag 5. A zero is omitted, and a negative value takes ten
        /// bytes under TwosComplement.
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
        /// Keeps any undeclared tags from an incoming message so that writing the object back out
        /// does not lose them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
