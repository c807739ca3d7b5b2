// Stand-in for the Sfs2X data containers (SFSObject, ByteArray), written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;
using Sfs2X.Util;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        ByteArray GetByteArray(string key);
    }

    /// <summary>Typed values by key.</summary>
    public class SFSObject : ISFSObject
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public bool ContainsKey(string key) { return values.ContainsKey(key); }

        public void PutByteArray(string key, ByteArray value) { values[key] = value; }
        public ByteArray GetByteArray(string key) { return Get<ByteArray>(key); }

        private T Get<T>(string key)
        {
            object value;
            return values.TryGetValue(key, out value) ? (T)value : default(T);
        }
    }
}

namespace Sfs2X.Util
{
    public class ByteArray
    {
        public ByteArray(byte[] bytes)
        {
            Bytes = bytes;
        }

        public byte[] Bytes { get; private set; }
    }
}
