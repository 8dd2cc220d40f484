using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>Saves objects to and loads them from XML.</summary>
    public static partial class ts_Serialization
    {
        /// <summary>Writes the object as XML to the file, replacing what the file held.</summary>
        public static void SaveObjectToFile<T>(T obj, string fileName, Encoding encoding)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StreamWriter(fileName, false, encoding))
                serializer.Serialize(writer, obj);
        }

        /// <summary>The object as an XML string.</summary>
        public static string SerializeToXmlString<T>(T obj)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        /// <summary>Reads an object of the type from the XML string; false (and null) when the string holds none.</summary>
        public static bool TryDeserializeFromXmlString(Type type, string xml, out object obj)
        {
            try
            {
                using (var reader = new StringReader(xml))
                    obj = new XmlSerializer(type).Deserialize(reader);
                return true;
            }
            catch (InvalidOperationException)
            {
                obj = null;
                return false;
            }
        }

        /// <summary>Reads an object of type T from the XML string; false (and the default of T) when the string holds none.</summary>
        public static bool TryDeserializeFromXmlString<T>(string xml, out T obj)
        {
            try
            {
                using (var reader = new StringReader(xml))
                    obj = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                return true;
            }
            catch (InvalidOperationException)
            {
                obj = default(T);
                return false;
            }
        }

        /// <summary>Reads an object of type T from the XML file.</summary>
        public static T LoadObjectFromFile<T>(this string fileName, Encoding encoding)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StreamReader(fileName, encoding))
                return (T)serializer.Deserialize(reader);
        }
    }
}
