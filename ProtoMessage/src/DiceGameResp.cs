/*
 * Declares a protobuf-net contract with three optional ints at tags 1, 2 and 4. Tag 3 is not
 * mapped to any property.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiceGameResp")]
    public class DiceGameResp : global::ProtoBuf.IExtensible
    {
        private int _d1 = default(int);
        private int _d2 = default(int);
        private int _bonus = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"d1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int d1
        {
            get { return _d1; }
            set { _d1 = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"d2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int d2
        {
            get { return _d2; }
            set { _d2 = value; }
        }
        /// <summary>
        /// bonus sits at tag 4, not tag 3. An incoming field with tag 3 matches no property, so it
        /// is held in the extension object below instead of being dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bonus
        {
            get { return _bonus; }
            set { _bonus = value; }
        }
        /// <summary>
        /// The extension object is created only on demand and is where the unmapped tag 3 is kept.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
