/*
 * Wraps a single optional text message in a protobuf-net contract. An empty message equals the
 * declared default and is left off the wire, and extensionObject keeps any unknown incoming fields
 * so they can be written out again.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"Error")]
    public class Error : IExtensible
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
