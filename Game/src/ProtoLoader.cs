using System.IO;
using ProtoMessage;

public class ProtoLoader
{

    public ProtoLoader()
    {
    }

    /// <summary>
    /// Serialize an object into a byte array.
    /// </summary>
    public static byte[] SerializeObject<T>(T obj)
    {
        // The stream is disposed on return; ToArray copies every written byte whatever the stream
        // position is.
        using (var stream = new MemoryStream())
        {
            var serializer = new ProtoMessageSerializer();
            serializer.Serialize(stream, obj);
            return stream.ToArray();
        }
    }
    /// <summary>
    /// DeserializeObject an object from a byte array.
    /// </summary>
    public static T DeserializeObject<T>(byte[] bytes)
    {
        // The stream wraps the caller's array, so it reads from offset zero to the end.
        using (var stream = new MemoryStream(bytes))
        {
            var serializer = new ProtoMessageSerializer();
            // Passing null asks for a fresh T. The cast throws if the serializer builds a
            // different type.
            var myObj = (T)serializer.Deserialize(stream, null, typeof(T));
            return myObj;
        }
    }
}
