/*
 * Declares a protobuf-net contract with an optional string and an optional int. word uses tag 2
 * and total_bet uses tag 1.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WordPuzzleProgress")]
    public class WordPuzzleProgress : global::ProtoBuf.IExtensible
    {
        private string _word = "";
        /// <summary>
        /// word is declared first but tagged 2. Wire identity comes from the tag, and protobuf-net
        /// writes fields in tag order, so total_bet goes out before word.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"word", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string word
        {
            get { return _word; }
            set { _word = value; }
        }
        /// <summary>
        /// total_bet is a plain varint at tag 1. A zero is omitted and reads back as 0.
        /// </summary>
        private int _total_bet = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_bet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_bet
        {
            get { return _total_bet; }
            set { _total_bet = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
