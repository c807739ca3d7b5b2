/*
 * Declares a protobuf-net contract carrying a single optional string at tag 1, which is left off
 * the wire when it is empty.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmailBonusReq")]
    public class EmailBonusReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialized to "" so a message without tag 1 reads back as an empty string, not null.
        /// </summary>
        private string _email = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
