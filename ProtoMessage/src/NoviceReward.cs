/*
 * Declares a protobuf-net contract with two optional ints at tags 1 and 2 and two optional bools
 * at tags 3 and 4.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NoviceReward")]
    public class NoviceReward : global::ProtoBuf.IExtensible
    {
        private int _num15x = default(int);
        private int _num20x = default(int);
        /// <summary>
        /// The bools use DataFormat.Default and are encoded as a varint of 0 or 1. Because false
        /// equals the declared default and is omitted, only true ever appears on the wire.
        /// </summary>
        private bool _isnum15x = default(bool);
        private bool _isnum20x = default(bool);

        /// <summary>
        /// num15x and isnum15x are independent fields, and so are num20x and isnum20x. Nothing in
        /// this class keeps them consistent, so a sender can set one without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num15x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num15x
        {
            get { return _num15x; }
            set { _num15x = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num20x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num20x
        {
            get { return _num20x; }
            set { _num20x = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isnum15x", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isnum15x
        {
            get { return _isnum15x; }
            set { _isnum15x = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isnum20x", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isnum20x
        {
            get { return _isnum20x; }
            set { _isnum20x = value; }
        }
        /// <summary>
        /// Retains any tags this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
