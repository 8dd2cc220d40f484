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

        /// <summary>Reads an object of type T from the XML file.</summary>
        public static T LoadObjectFromFile<T>(this string fileName, Encoding encoding)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StreamReader(fileName, encoding))
                return (T)serializer.Deserialize(reader);
        }
    }
}
