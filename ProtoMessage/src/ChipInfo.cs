/*
 * Declares a protobuf-net contract with two optional ints at tags 1 and 2 and one optional long at
 * tag 3. SpinResp carries it as the element type of its repeated chipInfo list at tag 28.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChipInfo")]
    public class ChipInfo : global::ProtoBuf.IExtensible
    {
        private int _position = default(int);
        private int _mul = default(int);
        /// <summary>
        /// jackpot_win is 64-bit, so amounts beyond the int range fit. On the wire it is a varint
        /// whose size grows with the value; for example, 1000 takes two bytes and 0 takes none.
        /// </summary>
        private long _jackpot_win = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mul", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mul
        {
            get { return _mul; }
            set { _mul = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"jackpot_win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long jackpot_win
        {
            get { return _jackpot_win; }
            set { _jackpot_win = value; }
        }
        /// <summary>
        /// Collects tags the contract does not name so they can be written back unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
