/*
 * Declares a protobuf-net contract holding two optional 64-bit integers at tags 1 and 2. Each is
 * written only when it is nonzero.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoubleSingleWinInfo")]
    public class DoubleSingleWinInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Here the DefaultValue attribute comes before ProtoMember. Attribute order does not
        /// matter; tag 1 alone ties this field to the wire.
        /// </summary>
        private long _left_time = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }
        /// <summary>
        /// double_single_win_reward is a varint at tag 2. Large values fit because it is a long,
        /// and zero is omitted.
        /// </summary>
        private long _double_single_win_reward = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"double_single_win_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long double_single_win_reward
        {
            get { return _double_single_win_reward; }
            set { _double_single_win_reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
