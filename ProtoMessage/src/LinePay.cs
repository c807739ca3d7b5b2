/*
 * Declares a protobuf-net contract with three optional scalars at tags 1 to 3 and one repeated int
 * list at tag 4. It is the element type of SpinResp's line_pay list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LinePay")]
    public class LinePay : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// This field backs the property named value.
        /// </summary>
        private double _value = default(double);
        private int _index = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double value
        {
            get { return _value; }
            // Inside this setter, value is the C# setter parameter, not the property, so this line
            // stores the incoming number into the backing field.
            set { _value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// multipliers is repeated but not packed, so each element is written with its own tag 4;
        /// for example, three entries produce three key-value pairs. Reading appends to this
        /// existing list.
        /// </summary>
        private readonly System.Collections.Generic.List<int> _multipliers = new System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name=@"multipliers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> multipliers
        {
            get { return _multipliers; }
        }
  
        /// <summary>
        /// Stores tags this contract does not map so they survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
