/*
 * Carries the client's login fields as a protobuf-net message: three ints and nine strings
 * covering device, identity, locale and app details, numbered 1 to 12 in declaration order. Every
 * member is optional and starts at its declared default, so a request built with only a few
 * setters sends only those fields.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"LoginReq")]
    public class LoginReq : IExtensible
    {
        /// <summary>
        /// user_type and platform are raw ints. This class defines no enum or range for them, so
        /// any value is encoded, including a negative one, which takes a ten-byte varint.
        /// </summary>
        private int _user_type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"user_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int user_type
        {
            get { return _user_type; }
            set { _user_type = value; }
        }
        private int _platform = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        /// <summary>
        /// Strings are written length-prefixed as UTF-8. An empty string equals the declared
        /// default and is left out, so a peer cannot distinguish an empty value from one not sent.
        /// </summary>
        private string _device_id = "";
        [ProtoMember(3, IsRequired = false, Name = @"device_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string device_id
        {
            get { return _device_id; }
            set { _device_id = value; }
        }
        private string _name = "";
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _avatar = "";
        [ProtoMember(5, IsRequired = false, Name = @"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
        private string _sns_user_id = "";
        [ProtoMember(6, IsRequired = false, Name = @"sns_user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string sns_user_id
        {
            get { return _sns_user_id; }
            set { _sns_user_id = value; }
        }
        /// <summary>
        /// Uses TwosComplement, so a negative offset such as -300 costs ten bytes on the wire while
        /// +300 costs two. Changing the DataFormat would alter the bytes a peer reading field 7
        /// expects.
        /// </summary>
        private int _utc_offset;
        [ProtoMember(7, IsRequired = false, Name = @"utc_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int utc_offset
        {
            get { return _utc_offset; }
            set { _utc_offset = value; }
        }
        private string _email = "";
        [ProtoMember(8, IsRequired = false, Name = @"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string email
        {
            get { return _email; }
            set { _email = value; }
        }
        private string _country = "";
        [ProtoMember(9, IsRequired = false, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string country
        {
            get { return _country; }
            set { _country = value; }
        }
        /// <summary>
        /// Free text under field 10; nothing in this class parses or compares it.
        /// </summary>
        private string _version = "";
        [ProtoMember(10, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _app_id = "";
        [ProtoMember(11, IsRequired = false, Name = @"app_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string app_id
        {
            get { return _app_id; }
            set { _app_id = value; }
        }
        private string _device = "";
        [ProtoMember(12, IsRequired = false, Name = @"device", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string device
        {
            get { return _device; }
            set { _device = value; }
        }
        /// <summary>
        /// Keeps any fields numbered other than 1 to 12 that arrive in a decoded request, so
        /// re-serialising the same object preserves them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
