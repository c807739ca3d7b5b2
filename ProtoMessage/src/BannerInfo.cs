/*
 * Carries one banner entry as a protobuf-net message, made up of a url string plus two int fields,
 * each written on the wire under its ProtoMember number. JoinZoneResp holds these as repeated
 * entries under its field 43.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"BannerInfo")]
    public class BannerInfo : IExtensible
    {
        /// <summary>
        /// Each field starts at the value its DefaultValue attribute declares, so a member left
        /// unset, or set back to that value, is omitted on write and reads back at that same value.
        /// </summary>
        private string _url = "";
        [ProtoMember(1, IsRequired = false, Name = @"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _machine_id;
        [ProtoMember(3, IsRequired = false, Name = @"machine_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int machine_id
        {
            get { return _machine_id; }
            set { _machine_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
