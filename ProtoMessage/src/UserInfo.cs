/*
 * Holds three optional profile strings (name, avatar and about) as a protobuf-net message that
 * JoinZoneResp nests under its field 7.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"UserInfo")]
    public class UserInfo : IExtensible
    {
        /// <summary>
        /// All three strings start at the value their DefaultValue declares, so a freshly built
        /// UserInfo writes none of its fields. When nested, it costs only the field 7 key and a
        /// length of 0.
        /// </summary>
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _avatar = "";
        [ProtoMember(2, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private string _about = "";
        [ProtoMember(3, IsRequired = false, Name = @"about", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string about
        {
            get { return _about; }
            set { _about = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
