using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// XML (de)serialization of config files, slot data and the stored models.
/// </summary>
public static class SerializerHelper
{
    /// <summary>
    /// Reads an object of the given type from XML text. A leading byte order mark is skipped.
    /// </summary>
    public static object Deserialize(Type type, string xml)
    {
        if (string.IsNullOrEmpty(xml))
        {
            return null;
        }
        xml = xml.TrimStart('\uFEFF');
        XmlSerializer serializer = new XmlSerializer(type);
        using (StringReader reader = new StringReader(xml))
        {
            return serializer.Deserialize(reader);
        }
    }

    public static string Serialize(object obj)
    {
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        using (StringWriter writer = new Utf8StringWriter())
        {
            serializer.Serialize(writer, obj);
            return writer.ToString();
        }
    }

    /// <summary>
    /// Makes the XML declaration say utf-8, which is how the text is written to files.
    /// </summary>
    private class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding { get { return Encoding.UTF8; } }
    }
}
