using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Serialization
    {
        /// <summary>The object as an XML string of the type, written with the encoding named in its declaration.</summary>
        public static string SerializeToXmlString(Type type, object obj, Encoding encoding)
        {
            using (var stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = encoding, Indent = true, NewLineHandling = NewLineHandling.Entitize }))
                {
                    new XmlSerializer(type).Serialize(writer, obj);
                }
                return encoding.GetString(stream.ToArray()).TrimStart('\uFEFF');
            }
        }

        /// <summary>Reads an object of the type from the XML string.</summary>
        public static object DeserializeFromXmlString(Type type, string xml)
        {
            using (var reader = new StringReader(xml))
                return new XmlSerializer(type).Deserialize(reader);
        }
    }
}
