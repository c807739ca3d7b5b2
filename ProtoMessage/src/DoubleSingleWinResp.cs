/*
 * Declares a protobuf-net contract whose only content is a repeated list of HighestSingleWin
 * messages at tag 1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;
using ProtoMessage;

namespace ProtoMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DoubleSingleWinResp")]
    public class DoubleSingleWinResp : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and exposed through a getter only, so reading appends each incoming
        /// tag-1 item to this same list. Deserializing twice into one object therefore doubles the
        /// entries. An empty list writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<HighestSingleWin> _highest_single_wins = new System.Collections.Generic.List<HighestSingleWin>();
        [global::ProtoBuf.ProtoMember(1, Name=@"highest_single_wins", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HighestSingleWin> highest_single_wins
        {
            get { return _highest_single_wins; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
