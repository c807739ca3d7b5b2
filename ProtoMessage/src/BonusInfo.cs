/*
 * Declares a protobuf-net contract that pairs two optional ints, index at tag 1 and multiple at
 * tag 2. SpinResp carries it as the element type of its repeated bonusInfo list at tag 13.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BonusInfo")]
    public class BonusInfo : global::ProtoBuf.IExtensible
    {
        private int _index = default(int);
        private int _multiple = default(int);

        /// <summary>
        /// An index of 0 equals the declared default and is not written. A reader therefore sees 0
        /// whether the sender set it or left it unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int multiple
        {
            get { return _multiple; }
            set { _multiple = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
