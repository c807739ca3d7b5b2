/*
 * Holds a single optional message string under field 1, the same layout as Error. Because both
 * contracts use that field number and type, their bytes are identical for the same text, so a
 * receiver must know from context which one it is decoding.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"Success")]
    public class Success : IExtensible
    {
        private string _message = "";
        [ProtoMember(1, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
