/*
 * Declares a protobuf-net contract with a string at tag 1 and two ints at tags 2 and 3, all
 * optional.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WordPuzzlePut")]
    public class WordPuzzlePut : global::ProtoBuf.IExtensible
    {
        private string _word = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"word", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string word
        {
            get { return _word; }
            set { _word = value; }
        }
        private int _puzzle = default(int);
        /// <summary>
        /// A puzzle or position of 0 equals the declared default and is not sent. A reader still
        /// sees 0, so a meaningful 0 survives even though it is absent from the bytes.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"puzzle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int puzzle
        {
            get { return _puzzle; }
            set { _puzzle = value; }
        }
        /// <summary>
        /// position is a plain varint at tag 3. A negative value is sign-extended to ten bytes.
        /// </summary>
        private int _position = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Holds any tags this contract does not declare so they can be written back unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
