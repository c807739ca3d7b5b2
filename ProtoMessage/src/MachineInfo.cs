/*
 * Describes one entry of JoinZoneResp.machine_info as a protobuf-net message with an int id, code
 * and status plus a name string.
 */
using System;
using ProtoBuf;

namespace ProtoMessage
{
    [Serializable, ProtoContract(Name = @"MachineInfo")]
    public class MachineInfo : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// code is declared before name but numbered 3 against name's 2. The field numbers, not
        /// source order, fix each value's identity on the wire, so renumbering would pair values
        /// with the wrong members for peers using the current numbers.
        /// </summary>
        private int _code = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int code
        {
            get { return _code; }
            set { _code = value; }
        }
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _status = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Fields from a sender that this contract does not declare are held here and written back
        /// out on re-serialisation.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
