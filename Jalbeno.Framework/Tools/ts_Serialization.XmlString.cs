using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Serialization
    {
        /// <summary>The object, of the given type, as an XML string whose declaration names the encoding.</summary>
        public static string SerializeToXmlString(Type type, object obj, Encoding encoding)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new StreamWriter(stream, encoding))
                    new XmlSerializer(type).Serialize(writer, obj);
                return encoding.GetString(stream.ToArray()).TrimStart('\uFEFF');
            }
        }

        /// <summary>Reads an object of the given type from the XML string.</summary>
        public static object DeserializeFromXmlString(Type type, string xml)
        {
            using (var reader = new StringReader(xml))
                return new XmlSerializer(type).Deserialize(reader);
        }
    }
}
